/*
 * Wraps an area element and reads its number string from the area on each access.
 */
using Autodesk.Revit.DB;
namespace RevitUtils
{
    public class Area : Element
    {
        public Area(Autodesk.Revit.DB.Element e) :
            base(e)
        { }
        public string Number
        {
            get { return ((Autodesk.Revit.DB.Area)_element).Number; }
        }
    }
}
