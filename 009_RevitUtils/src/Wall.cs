namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit wall; its type is reached through ObjectType.
    /// </summary>
    public class Wall : Element
    {
        public Wall(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
