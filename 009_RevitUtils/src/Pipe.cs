namespace RevitUtils
{
    /// <summary>
    /// Wraps a plumbing pipe with no extra members.
    /// </summary>
    public class Pipe : Element
    {
        public Pipe(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
