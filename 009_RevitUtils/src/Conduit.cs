/*
 * Wraps a conduit element with no members beyond the base Element.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class Conduit : Element
    {
        public Conduit(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
