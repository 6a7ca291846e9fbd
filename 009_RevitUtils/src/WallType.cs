namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit wall type.
    /// </summary>
    public class WallType : Symbol
    {
        public WallType(Autodesk.Revit.DB.Element s) : base(s) { }
    }
}
