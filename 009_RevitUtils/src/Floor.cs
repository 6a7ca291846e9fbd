namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit floor.
    /// </summary>
    public class Floor : CeilingAndFloor
    {
        public Floor(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
