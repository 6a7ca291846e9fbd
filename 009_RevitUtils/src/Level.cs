namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit level.
    /// </summary>
    public class Level : Element
    {
        public Level(Autodesk.Revit.DB.Element e) : base(e) { }

        public double Elevation
        {
            get { return ((Autodesk.Revit.DB.Level)_element).Elevation; }
        }
    }
}
