/*
 * Wraps a Revit space tag. Space wraps the tagged space in a new RevitUtils Space on every read.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace RevitUtils
{
    public class SpaceTag : Element
    {
        public SpaceTag(Autodesk.Revit.DB.Element e) : base(e) { }

        public Space Space
        {
            get
            {
                return new Space(((Autodesk.Revit.DB.Mechanical.SpaceTag)_element).Space);
            }
        }
    }
}
