/*
 * Records edits to an existing family parameter (a new name, formula, value and instance-or-type
 * setting) and applies them in Execute after finding the parameter by ParameterName. The
 * constructors capture the starting state from a document parameter, a bare name and type, or a
 * shared parameter definition; only the shared one keeps an ExternalDefinition, which
 * GetSharedParameter hands out. Execute renames first, then sets formula and value across all
 * family types, then switches between instance and type if needed.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using FamilyProcessor.Services;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class ChangeParameterCommand : ICommand
    {
        #region Variables
        /// <summary>
        /// Set only by the shared parameter constructor; Execute doesn't read it.
        /// </summary>
        private ExternalDefinition _sharedParameter;
        #endregion

        #region Constructors

        private ChangeParameterCommand() { }

        /// <summary>
        /// Formula and Value start empty rather than copied, so Execute leaves the existing formula
        /// and values alone until they are filled in. IsSharedParameter is true when the document's
        /// definition is an ExternalDefinition. The name must exist, since fp isn't null checked.
        /// </summary>
        public ChangeParameterCommand(string parameterName, Document document)
        {
            FamilyParameter fp = document.FamilyManager.get_Parameter(parameterName);
            ParameterName = fp.Definition.Name;
            ParameterType = fp.Definition.ParameterType;
            Instance = fp.IsInstance;
            Value = string.Empty;
            Formula = string.Empty;
            Group = fp.Definition.ParameterGroup;
            IsSharedParameter = fp.Definition is ExternalDefinition;
            UnitType = fp.Definition.UnitType;
            Definition = fp.Definition;
        }

        /// <summary>
        /// Plain parameter with no definition, UnitType UT_Undefined and group PG_IFC_EXPORT.
        /// </summary>
        public ChangeParameterCommand(string parameterName, ParameterType parameterType)
        {
            ParameterName = parameterName;
            ParameterType = parameterType;
            Instance = false;
            Value = string.Empty;
            Formula = string.Empty;
            Group = BuiltInParameterGroup.PG_IFC_EXPORT;
            IsSharedParameter = false;
            UnitType = UnitType.UT_Undefined;
            Definition = null;
        }

        /// <summary>
        /// Marks the command shared whatever the definition's class, while _sharedParameter is null
        /// if the as cast fails.
        /// </summary>
        public ChangeParameterCommand(string parameterName, SharedParametersService sharedParameterService)
        {
            var def = sharedParameterService.GetSharedParameter(parameterName);
            ParameterName = parameterName;
            ParameterType = def.ParameterType;
            Instance = false;
            Value = string.Empty;
            Formula = string.Empty;
            Group = def.ParameterGroup;
            UnitType = def.UnitType;
            IsSharedParameter = true;
            _sharedParameter = def as ExternalDefinition;
            Definition = def;
        }

        #endregion

        #region Public Properties

        [Browsable(false)]
        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }
        

        public string ParameterName { get; set; }

        /// <summary>
        /// Empty or null keeps the current name.
        /// </summary>
        public string NewName { get; set; }

        public ParameterType ParameterType { get; set; }

        public bool Instance { get; set; }

        public string Value { get; set; }

        public string Formula { get; set; }

        [Browsable(false)]
        public BuiltInParameterGroup Group { get; set; }

        [Browsable(false)]
        public bool IsSharedParameter { get; set; }

        [Browsable(false)]
        public UnitType UnitType { get; set; }

        [Browsable(false)]
        [XmlIgnore]
        public Definition Definition { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws if ParameterName isn't in the family. The lookup uses the old name, so running
        /// the same command again after a rename throws because that name is gone.
        /// </summary>
        public void Execute(Document document)
        {
            FamilyManager familyManager = document.FamilyManager;
            FamilyParameter parameter = familyManager.get_Parameter(ParameterName);

            if (parameter == null)
            {
                throw new Exception(StringResolver.Lookup(1963587850) + ParameterName + StringResolver.Lookup(1963587897));
            }

            if (!string.IsNullOrEmpty(NewName))
            {
                familyManager.RenameParameter(parameter, NewName);
            }

            if (!string.IsNullOrEmpty(Formula))
            {
                SetFormula(parameter, Formula, document);
            }

            if (!string.IsNullOrEmpty(Value))
            {
                SetValue(parameter, Value, document);
            }

            // The current flag is read from the document, so a replayed command switches the
            // parameter whenever it differs from Instance.
            if (Instance != parameter.IsInstance)
            {
                if (Instance)
                {
                    familyManager.MakeInstance(parameter);
                }
                else
                {
                    familyManager.MakeType(parameter);
                }
            }

        }

        /// <summary>
        /// Writes the string to each family type, making it current first since values are stored
        /// per type; CurrentType ends on the last type.
        /// </summary>
        private void SetValue(FamilyParameter parameter, string value, Document document)
        {
            FamilyTypeSetIterator familyTypeIterator = document.FamilyManager.Types.ForwardIterator();
            familyTypeIterator.Reset();
            while (familyTypeIterator.MoveNext())
            {
                FamilyType cType = familyTypeIterator.Current as FamilyType;
                document.FamilyManager.CurrentType = cType;
                document.FamilyManager.SetValueString(parameter, value);
            }
        }

        /// <summary>
        /// Sets the formula with each family type current in turn.
        /// </summary>
        private void SetFormula(FamilyParameter parameter, string formula, Document document)
        {
            FamilyTypeSetIterator familyTypeIterator = document.FamilyManager.Types.ForwardIterator();
            familyTypeIterator.Reset();
            while (familyTypeIterator.MoveNext())
            {
                FamilyType cType = familyTypeIterator.Current as FamilyType;
                document.FamilyManager.CurrentType = cType;
                document.FamilyManager.SetFormula(parameter, formula);
            }
        }

        /// <summary>
        /// Resolved prefix followed by the old parameter name, not NewName.
        /// </summary>
        public string GetDescription()
        {
            return StringResolver.Lookup(1963587793) + ParameterName;
        }

        internal ExternalDefinition GetSharedParameter()
        {
            return _sharedParameter;
        }

        #endregion
    }
}
