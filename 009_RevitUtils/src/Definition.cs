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
            get { return this._def.ParameterType.ToString(); }
        }


    }
}
