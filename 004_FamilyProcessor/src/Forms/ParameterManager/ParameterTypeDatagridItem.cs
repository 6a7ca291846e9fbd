namespace FamilyProcessor.Forms.ParameterManager
{
    using Autodesk.Revit.DB;

    /// <summary>
    /// Its representing a combobox for the parameters.
    /// </summary>
    public class ParameterTypeDatagridItem
    {
        /// <summary>
        /// Null until it is set. The type defaults to the first value of the ParameterType enum.
        /// </summary>
        private string m_Label;
        private ParameterType m_ParameterType;

        /// <summary>
        /// the constructor of the ParameterTypeDatagridItem.
        /// </summary>
        public ParameterTypeDatagridItem()
        {
        }

        /// <summary>
        /// The label that appear to the user.
        /// </summary>
        public string Label
        {
            get { return this.m_Label; }
            set { this.m_Label = value; }
        }

        /// <summary>
        /// The type of the revit parameter.
        /// </summary>
        public ParameterType ParameterType
        {
            get { return this.m_ParameterType; }
            set { this.m_ParameterType = value; }
        }
    }
}
