namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit phase.
    /// </summary>
    public class Phase : Element
    {
        public Phase(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
