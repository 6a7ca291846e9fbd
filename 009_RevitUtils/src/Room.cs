using System.Collections.Generic;

namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit room.
    /// </summary>
    public class Room : Element
    {
        public Room(Autodesk.Revit.DB.Element e) : base(e) { }

        public string Number
        {
            get { return ((Autodesk.Revit.DB.Architecture.Room)_element).Number; }
            set { ((Autodesk.Revit.DB.Architecture.Room)_element).Number = value; }
        }

        public double Area
        {
            get { return ((Autodesk.Revit.DB.Architecture.Room)_element).Area; }
        }

        /// <summary>
        /// One list of segments per boundary loop, in Revit's order.
        /// </summary>
        public List<List<RoomBoundarySegment>> GetBoundarySegments()
        {
            List<List<RoomBoundarySegment>> loops = new List<List<RoomBoundarySegment>>();
            foreach (IList<Autodesk.Revit.DB.BoundarySegment> loop in ((Autodesk.Revit.DB.Architecture.Room)_element).GetBoundarySegments(new Autodesk.Revit.DB.SpatialElementBoundaryOptions()))
            {
                List<RoomBoundarySegment> segments = new List<RoomBoundarySegment>();
                foreach (Autodesk.Revit.DB.BoundarySegment segment in loop)
                {
                    segments.Add(new RoomBoundarySegment(segment, _element.Document));
                }
                loops.Add(segments);
            }
            return loops;
        }
    }
}
