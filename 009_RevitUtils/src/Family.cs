namespace RevitUtils
{
    /// <summary>
    /// Wraps a loaded Revit family.
    /// </summary>
    public class Family : Element
    {
        public Family(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
