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

        /// <summary>
        /// The middle of the room's bounding box; null when it has none.
        /// </summary>
        public XYZ CenterBoundsPoint
        {
            get
            {
                Autodesk.Revit.DB.BoundingBoxXYZ box = _element.get_BoundingBox(null);
                if (box == null) return null;
                return new XYZ((box.Min.X + box.Max.X) / 2, (box.Min.Y + box.Max.Y) / 2, (box.Min.Z + box.Max.Z) / 2);
            }
        }

        /// <summary>
        /// The level the room reaches up to; null when it has none.
        /// </summary>
        public Level UpperLimit
        {
            get
            {
                Autodesk.Revit.DB.Level level = ((Autodesk.Revit.DB.Architecture.Room)_element).UpperLimit;
                if (level == null) return null;
                return new Level(level);
            }
        }

        /// <summary>
        /// The walls among the room's boundary elements, each once, in boundary order.
        /// </summary>
        public Wall[] GetWalls()
        {
            List<Wall> walls = new List<Wall>();
            foreach (List<RoomBoundarySegment> loop in GetBoundarySegments())
            {
                foreach (RoomBoundarySegment segment in loop)
                {
                    Wall wall = segment.Element as Wall;
                    if (wall != null && !walls.Exists(w => w.Id == wall.Id)) walls.Add(wall);
                }
            }
            return walls.ToArray();
        }
    }
}
