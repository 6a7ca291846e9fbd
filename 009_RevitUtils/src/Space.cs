/*
 * Wraps a Revit MEP space. Room returns null when the space lies in no room, and otherwise a new
 * Room wrapper. Number reads and writes the space number directly on the Revit element.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace RevitUtils
{
    public class Space : Element
    {
        public Space(Autodesk.Revit.DB.Element e) : base(e) { }

        public Room Room
        {
            get
            {
                if (((Autodesk.Revit.DB.Mechanical.Space)_element).Room == null) return null;
                return new Room(((Autodesk.Revit.DB.Mechanical.Space)_element).Room);
            }
        }

        public string Number
        {
            get
            {
                return ((Autodesk.Revit.DB.Mechanical.Space)_element).Number;
            }
            set
            {
                ((Autodesk.Revit.DB.Mechanical.Space)_element).Number = value;
            }
        }
    }
}
