/*
 * Marks ceiling elements, inheriting the compound structure layer list from CeilingAndFloor.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class Ceiling : CeilingAndFloor
    {
        public Ceiling(Autodesk.Revit.DB.Element e) : base(e) { }
    }


}
