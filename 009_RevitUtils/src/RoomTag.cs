/*
 * Wraps a Revit room tag. Room wraps the room the tag points to in a new RevitUtils Room on every
 * read.
 */
using Autodesk.Revit.DB.Architecture;

namespace RevitUtils
{
    public class RoomTag : Element
    {
        public RoomTag(Autodesk.Revit.DB.Element e) : base(e) { }

        public Room Room
        {
            get
            {
                return new Room(((Autodesk.Revit.DB.Architecture.RoomTag)_element).Room);
            }
        }
    }
}
