/*
 * Writes a stored OmniClass code string into the owner family's built-in OmniClass code parameter.
 */
using System;
using System.ComponentModel;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class SetOmniClassCommand : ICommand
    {
        #region Variables
        /// <summary>
        /// Public field, so it is what XML saving keeps.
        /// </summary>
        public string OmniCode; 
        #endregion

        #region Constructors

        private SetOmniClassCommand() { }

        public SetOmniClassCommand(string omniCode)
        {
            OmniCode = omniCode;
        }

        #endregion

        #region Public Properties

        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Set replaces any code already on the family; the string is written as given, without
        /// checks.
        /// </summary>
        public void Execute(Document document)
        {
            document.OwnerFamily.get_Parameter(BuiltInParameter.OMNICLASS_CODE).Set(OmniCode);
        }

        public string GetDescription()
        {
            return StringResolver.Lookup(1963587668) + OmniCode;
        }

        #endregion
    }
}
