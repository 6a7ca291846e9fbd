/*
 * Wraps an area tag and returns the tagged area as a new Area wrapper on each read.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class AreaTag : Element
    {
        public AreaTag(Autodesk.Revit.DB.Element e) : base(e)
        { }
        public Area Area
        {
            get
            {
                return new Area(((Autodesk.Revit.DB.AreaTag)_element).Area);
            }
        }
    }
}
