/*
 * Holds one row of the room-mapping review. It pairs a host room with the linked room whose number
 * it will take, plus the names shown for both.
 */
using RevitUtils;

namespace SpaceSync
{
    public class RoomMappingContainer
    {
        private Room currentRoom;
        /// <summary>
        /// Null means the row is unassigned. UpdateRoomNumbers skips such rows.
        /// </summary>
        private Room mappedRoom;
        private string currentRoomName;
        private string mappedRoomName;

        public RoomMappingContainer()
        {
        }

        public Room CurrentRoom
        {
            get => this.currentRoom;
            set => this.currentRoom = value;
        }

        public Room MappedRoom
        {
            get => this.mappedRoom;
            set => this.mappedRoom = value;
        }

        public string CurrentRoomName
        {
            get => this.currentRoomName;
            set => this.currentRoomName = value;
        }

        public string MappedRoomName
        {
            get => this.mappedRoomName;
            set => this.mappedRoomName = value;
        }
    }
}
