/*
 * Holds the data gathered for one room or space: the Room and Space objects, lists of wall, floor
 * and ceiling material and compound structure names, door and window strings, and the ceiling
 * height as both a number and text. The constructor starts every list empty and every door and
 * window string as empty text, so callers can add to or read them without null checks.
 * NeedsExternalProcessing reports whether the entry has a space but no room.
 */
using RevitUtils;
using System.Collections.Generic;

namespace RoomParameterExtractor
{
    public class RoomParameterContainer
    {
        /// <summary>
        /// Room and Space start null. CeilingHeightString is not set here and stays null, and
        /// CeilingHeight stays 0, until a caller assigns them.
        /// </summary>
        public RoomParameterContainer()
        {
            Space = null;
            Room = null;
            WallMaterials = new List<string>();
            FloorMaterials = new List<string>();
            CeilingMaterials = new List<string>();
            WallCompoundStructures = new List<string>();
            FloorCompoundStructures = new List<string>();
            CeilingCompoundStructures = new List<string>();
            DoorFinish = string.Empty;
            DoorHeadHeight = string.Empty;
            DoorName = string.Empty;
            DoorSillHeight = string.Empty;
            WindowName = string.Empty;
            WindowHeadHeight = string.Empty;
            WindowSillHeight = string.Empty;
        }

        /// <summary>
        /// Door and window values are kept as strings rather than numbers, so any unit formatting
        /// is whatever the caller stored.
        /// </summary>
        private string windowHeadHeight;
        public string WindowHeadHeight
        {
            get { return windowHeadHeight; }
            set { windowHeadHeight = value; }
        }

        private string windowSillHeight;
        public string WindowSillHeight
        {
            get { return windowSillHeight; }
            set { windowSillHeight = value; }
        }

        private string windowName;
        public string WindowName
        {
            get { return windowName; }
            set { windowName = value; }
        }

        private string doorHeadHeight;
        public string DoorHeadHeight
        {
            get { return doorHeadHeight; }
            set { doorHeadHeight = value; }
        }

        private string doorSillHeight;
        public string DoorSillHeight
        {
            get { return doorSillHeight; }
            set { doorSillHeight = value; }
        }

        private string doorName;
        public string DoorName
        {
            get { return doorName; }
            set { doorName = value; }
        }

        private string doorFinish;
        public string DoorFinish
        {
            get { return doorFinish; }
            set { doorFinish = value; }
        }

        private Room room;
        public Room Room
        {
            get { return room; }
            set { room = value; }
        }

        private Space space;

        public Space Space
        {
            get { return space; }
            set { space = value; }
        }

        /// <summary>
        /// The numeric and text forms of the ceiling height are stored separately, and neither
        /// setter updates the other.
        /// </summary>
        private double ceilingHeight;

        public double CeilingHeight
        {
            get { return ceilingHeight; }
            set { ceilingHeight = value; }
        }

        private string ceilingHeightString;

        public string CeilingHeightString
        {
            get { return ceilingHeightString; }
            set { ceilingHeightString = value; }
        }

        /// <summary>
        /// Each list is exposed directly, so callers may add to the list returned by a getter or
        /// replace it through the setter.
        /// </summary>
        private List<string> ceilingMaterials;

        public List<string> CeilingMaterials
        {
            get { return ceilingMaterials; }
            set { ceilingMaterials = value; }
        }

        private List<string> floorMaterials;

        public List<string> FloorMaterials
        {
            get { return floorMaterials; }
            set { floorMaterials = value; }
        }

        private List<string> floorCompoundStructures;

        public List<string> FloorCompoundStructures
        {
            get { return floorCompoundStructures; }
            set { floorCompoundStructures = value; }
        }

        private List<string> ceilingCompoundStructures;

        public List<string> CeilingCompoundStructures
        {
            get { return ceilingCompoundStructures; }
            set { ceilingCompoundStructures = value; }
        }

        private List<string> wallMaterials;

        public List<string> WallMaterials
        {
            get { return wallMaterials; }
            set { wallMaterials = value; }
        }

        private List<string> wallCompoundStructures;

        public List<string> WallCompoundStructures
        {
            get { return wallCompoundStructures; }
            set { wallCompoundStructures = value; }
        }

        /// <summary>
        /// A null Space gives false whatever Room holds; a Space with a null Room gives true; a
        /// Space with a Room also gives false. So true marks exactly a space with no room attached.
        /// </summary>
        public bool NeedsExternalProcessing
        {
            get
            {
                if (Space == null)
                {
                    return false;
                }
                if (Room == null)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
