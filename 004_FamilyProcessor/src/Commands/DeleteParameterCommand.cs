/*
 * Names a family parameter to delete and removes it in Execute by looking the name up again,
 * throwing if it isn't found.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class DeleteParameterCommand : ICommand
    {
        #region Variables
        /// <summary>
        /// _parameter and _id are private with no public setter, so XmlSerializer doesn't save
        /// them, and Execute reads neither.
        /// </summary>
        private Definition _parameter;
        private bool _isSharedParameter;
        private ElementId _id;
        /// <summary>
        /// Public field saved with the command; the only value Execute reads.
        /// </summary>
        public string parameterName;
        #endregion

        #region Constructors

        private DeleteParameterCommand() { }

        /// <summary>
        /// Reads the parameter name from the row's first cell; that name must exist in the
        /// document, as fp isn't null checked.
        /// </summary>
        public DeleteParameterCommand(DataGridViewRow parameterRow, Document document, bool isSharedParameter = false)
        {
            FamilyParameter fp = document.FamilyManager.get_Parameter(parameterRow.Cells[0].Value.ToString());
            _parameter = fp.Definition;
            _id = fp.Id;
            _isSharedParameter = isSharedParameter;
            this.parameterName = fp.Definition.Name;
        }

        /// <summary>
        /// Leaves _id unset and defaults the shared flag to true; the document argument isn't read.
        /// </summary>
        public DeleteParameterCommand(Definition definition, Document document, bool isSharedParameter = true)
        {
            _parameter = definition;
            _isSharedParameter = isSharedParameter;
            parameterName = definition.Name;
        }

        public DeleteParameterCommand(string parameterName)
        {
            this.parameterName = parameterName;
        }

        #endregion

        #region Public Properties

        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        public bool IsSharedParameter { get { return _isSharedParameter; } set { _isSharedParameter = value; } }

        [XmlIgnore]
        public Definition Parameter { get { return _parameter; } }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Deletes by the parameter's element id after finding it by name.
        /// </summary>
        public void Execute(Document document)
        {
            FamilyParameter fp = document.FamilyManager.get_Parameter(parameterName);
            if (fp == null)
            {
                throw new Exception(StringResolver.Lookup(1963587850) + parameterName + StringResolver.Lookup(1963587897));
            }

            document.Delete(fp.Id);
        }

        public override string ToString() => parameterName;

        public string GetDescription()
        {
            return StringResolver.Lookup(1963587813) + parameterName;
        }
        #endregion
    }
}
