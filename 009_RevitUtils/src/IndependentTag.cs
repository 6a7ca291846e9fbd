namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit tag of an element other than a room, space or area.
    /// </summary>
    public class IndependentTag : Element
    {
        public IndependentTag(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
