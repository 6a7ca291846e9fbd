namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit instance, such as a link instance.
    /// </summary>
    public class Instance : Element
    {
        public Instance(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
