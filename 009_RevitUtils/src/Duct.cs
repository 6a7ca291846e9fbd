/*
 * Wraps a duct element with no members beyond the base Element.
 */
using Autodesk.Revit.DB;
namespace RevitUtils
{
    public class Duct : Element
    {
        public Duct(Autodesk.Revit.DB.Element e) : base(e) { }
    }

}
