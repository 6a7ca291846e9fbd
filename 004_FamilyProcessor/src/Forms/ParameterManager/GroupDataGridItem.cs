namespace FamilyProcessor.Forms.ParameterManager
{
    using Autodesk.Revit.DB;

    /// <summary>
    /// Its representing a combobox item for the parameter groups.
    /// </summary>
    public class GroupDataGridItem
    {
        /// <summary>
        /// The label that appear to the user.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The group of the revit parameter.
        /// </summary>
        public BuiltInParameterGroup Group { get; set; }
    }
}
