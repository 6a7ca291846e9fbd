/*
 * Wraps a Revit structural truss and adds nothing beyond Element.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace RevitUtils
{
    public class Truss : Element
    {
        public Truss(Autodesk.Revit.DB.Element e) : base(e) { }
    }
}
