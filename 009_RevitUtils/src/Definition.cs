/*
 * Wraps a parameter definition and returns its name, parameter type and group as strings.
 */
namespace RevitUtils
{
    public class Definition
    {
        private Autodesk.Revit.DB.Definition _def;

        public Definition(Autodesk.Revit.DB.Definition def)
        {
            this._def = def;
        }

        public string Name
        {
            get { return this._def.Name; }
        }

        public string ParameterType
        {
            // ToString on the enum gives the member name, not a user-facing label, unlike
            // ParameterGroup, which goes through LabelUtils.
            get { return this._def.ParameterType.ToString(); }
        }

        /// <summary>
        /// The label of the group the parameter is listed under.
        /// </summary>
        public string ParameterGroup
        {
            get { return Autodesk.Revit.DB.LabelUtils.GetLabelFor(this._def.ParameterGroup); }
        }


    }
}
