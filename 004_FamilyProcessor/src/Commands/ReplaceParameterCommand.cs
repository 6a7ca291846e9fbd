/*
 * Swaps a family parameter found by ParameterName for the shared parameter held in
 * SharedParameter, keeping the old parameter's group and instance setting. SharedParameter isn't
 * saved to XML; only its name is, through SharedParameterName, so it has to be set again before
 * Execute or GetDescription can use it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class ReplaceParameterCommand : ICommand
    {
        #region Constructors

        private ReplaceParameterCommand() { }

        public ReplaceParameterCommand(string parameterName, Document document)
        {
            FamilyParameter fp = document.FamilyManager.get_Parameter(parameterName);
            ParameterName = fp.Definition.Name;
            ParameterType = fp.Definition.ParameterType;
            // Group is kept as the enum member's name, for example PG_IFC_EXPORT, not as the enum
            // value.
            Group = fp.Definition.ParameterGroup.ToString();
            UnitType = fp.Definition.UnitType;
        }

        public ReplaceParameterCommand(string parameterName, ParameterType parameterType)
        {
            ParameterName = parameterName;
            ParameterType = parameterType;
        }

        /// <summary>
        /// Copies only name and type; SharedParameter stays null.
        /// </summary>
        public ReplaceParameterCommand(Definition definition)
        {
            ParameterName = definition.Name;
            ParameterType = definition.ParameterType;
        }

        #endregion

        #region Public Properties

        [Browsable(false)]
        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        public string ParameterName { get; set; }

        public ParameterType ParameterType { get; set; }

        [Browsable(false)]
        public string Group { get; set; }

        [XmlIgnore]
        public Definition SharedParameter { get; set; }

        /// <summary>
        /// Saved in place of SharedParameter, so a loaded command can look it up again in the file.
        /// </summary>
        [Browsable(false)]
        public string SharedParameterName { get { return SharedParameter?.Name ?? _sharedParameterName; } set { _sharedParameterName = value; } }
        /// <summary>
        /// Backing value used only while SharedParameter is null; once that is set, the getter
        /// returns the live definition's name.
        /// </summary>
        private string _sharedParameterName;

        [Browsable(false)]
        public string SharedParameterFileName { get; set; }

        [Browsable(false)]
        public UnitType UnitType { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The as cast passes null when SharedParameter isn't an ExternalDefinition; group and
        /// instance flag come from the parameter being replaced, not from Group.
        /// </summary>
        public void Execute(Document document)
        {
            FamilyManager familyManager = document.FamilyManager;
            FamilyParameter parameter = familyManager.get_Parameter(ParameterName);
            if (parameter == null)
            {
                throw new Exception(StringResolver.Lookup(1963587850) + ParameterName + StringResolver.Lookup(1963587897));
            }

            familyManager.ReplaceParameter(parameter, SharedParameter as ExternalDefinition, parameter.Definition.ParameterGroup, parameter.IsInstance);
        }

        public string GetDescription()
        {
            // Without a shared parameter the description is empty rather than partial.
            if (SharedParameter == null) return string.Empty;
            return StringResolver.Lookup(1963587741) + ParameterName + StringResolver.Lookup(1963587770) + SharedParameter.Name;
        }

        #endregion
    }
}
