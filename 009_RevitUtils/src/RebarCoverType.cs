namespace RevitUtils
{
    /// <summary>
    /// Wraps a rebar cover type with no extra members.
    /// </summary>
    public class RebarCoverType : Element
    {
        public RebarCoverType(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
