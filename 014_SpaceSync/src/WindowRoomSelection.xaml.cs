using RevitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using SpaceSync.Localization;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowRoomSelection.xaml
    /// </summary>
    public partial class WindowRoomSelection : Window
    {
        private List<Room> rooms;
        private Room selectedRoom;
        private Level currentLevel;

#if PLAIN_TWIN
        // The plain twin's members inside #if PLAIN_TWIN repeat members of the XAML-matching part
        // below or name controls no XAML has (Header, CmbRoomSelector), so they stay out of the build.
        public WindowRoomSelection(
          List<Room> roomList,
          string title,
          bool flag,
          string levelName)
        {
            this.InitializeComponent();
            this.Header.Content = title;
            this.Title = title;
            this.rooms = roomList;
            // Needs at least one room; the caller only opens this window when the linked list is
            // not empty.
            this.currentLevel = this.rooms[0].Level;
            foreach (Room room in roomList)
                this.CmbRoomSelector.Items.Add(this.GetEQMRoomName(room.Number, room.Name, room.Level, true, true));
            this.CmbRoomSelector.SelectedIndex = 0;
            if (string.Compare(levelName, string.Empty) == 0)
                return;
            this.CmbRoomSelector.SelectedValuePath = levelName;
        }

#endif
        private string GetEQMRoomName(
          string _roomNumber,
          string _roomName,
          Level _level,
          bool _includeRoomNumber,
          bool _includeLevelName)
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (!_includeRoomNumber && !_includeLevelName)
                return _roomNumber + " - " + _roomName;
            if (_includeRoomNumber)
                stringBuilder.Append(_roomNumber);
            if(stringBuilder.Length > 0)
                stringBuilder.Append(" - ");

            stringBuilder.Append(_roomName);


            if (_includeLevelName)
            {
                stringBuilder.Append("  <");
                stringBuilder.Append(_level.Name);
                stringBuilder.Append(">");
            }
            return stringBuilder.ToString();
        }

#if PLAIN_TWIN
        public Room SelectedRoom
        {
            get => this.selectedRoom;
            set => this.selectedRoom = value;
        }

        private void BtnOk_OnClick(object sender, RoutedEventArgs e)
        {
            string[] nameAndLevel = this.CmbRoomSelector.SelectedItem.ToString().Split(new string[1]
            {
        "  "
            }, StringSplitOptions.None);
            if (nameAndLevel.Length > 1)
                nameAndLevel[0] = nameAndLevel[0].Remove(nameAndLevel[0].Length - 1, 1);
            // A room is chosen only if its number matches and it is on the level of the first room
            // in the list; otherwise SelectedRoom stays null.
            foreach (Room room in this.rooms)
            {
                string[] numberAndName = nameAndLevel[0].Split(new string[1] { " - " }, StringSplitOptions.None);
                if(numberAndName.Length > 0)
                { 
                    if (numberAndName[0] == room.Number && this.currentLevel == room.Level)
                        this.selectedRoom = room;
                }
                    
            }
            this.DialogResult = true;
        }

#endif
        private void BtnCancle_OnClick(object sender, RoutedEventArgs e) => this.Close();

        /// <summary>
        /// Set only by the unassign button. It stays false after OK or cancel.
        /// </summary>
        private bool unassign;

        /// <summary>
        /// Sorts the caller's roomList in place. Numbers are left-padded with zeros to four
        /// characters and compared ordinally. "7" becomes "0007" and sorts before "12" ("0012").
        /// Numbers of four or more characters are compared as they are.
        /// </summary>
        public WindowRoomSelection(List<Room> roomList,
            string messageText, bool enableUnassign, string selectedRoom)
        {
            InitializeComponent();

            roomList.Sort(delegate (Room room1, Room room2)
            {
                return String.Compare(room1.Number.PadLeft(4, '0'),
                    room2.Number.PadLeft(4, '0'), StringComparison.Ordinal);
            });

            // Hidden still reserves the button's space in the layout.
            if (enableUnassign == false)
            {
                // Button deaktivieren
                UnassignButton.Visibility = Visibility.Hidden;
            }

            // SetValues takes Element items, so the rooms are copied into a list of that type.
            List<Element> convertedRoomList = new List<Element>();
            foreach (Room room in roomList)
            {
                convertedRoomList.Add(room);
            }

            SetValues(convertedRoomList, messageText);

            // Matches against each entry's display text. If several entries match, the last one
            // wins. An empty string skips matching, which leaves the first entry selected.
            if (selectedRoom != string.Empty)
            {
                foreach (var item in RoomComboBox.Items)
                {
                    if (item.ToString() == selectedRoom)
                    {
                        this.RoomComboBox.SelectedIndex =
                            this.RoomComboBox.Items.IndexOf(item);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the order of roomList. Every element must be a Room, or the cast in SetValues
        /// throws.
        /// </summary>
        public WindowRoomSelection(List<Element> roomList, string messageText)
        {
            InitializeComponent();
            SetValues(roomList, messageText);
        }

        public bool Unassign
        {
            get
            {
                return unassign;
            }

            set
            {
                unassign = value;
            }
        }

        /// <summary>
        /// Indexes the combo list by SelectedIndex, so an entry must be selected.
        /// </summary>
        public Room SelectedRoom
        {
            get
            {
                return ((List<RoomEntry>)RoomComboBox.ItemsSource)[RoomComboBox.SelectedIndex].Room;
            }
        }

        private static void ReorderRoomList(List<Room> roomList)
        {
            try
            {
                // Trenn die Elemente in zwei Gruppen (Überirischer Teil und Kellergescoss)
                var elementsOben = roomList.Where(e => e.UpperLimit
                    .Elevation >= 0.00).ToList();
                var elementsUnten = roomList.Where(e => e.UpperLimit
                    .Elevation < 0.00).ToList();
                elementsUnten.Sort((room1, room2) => room1.UpperLimit.Elevation
                    .CompareTo(room2.UpperLimit.Elevation));

                // Sortiere die Elemente immer nacheinander
                elementsOben.Sort((room1, room2) => room1.UpperLimit.Elevation
                    .CompareTo(room2.UpperLimit.Elevation));

                roomList.Clear();

                // Rückverteile die Elemente wieder alle in eine Liste
                foreach (Room room in elementsUnten)
                {
                    roomList.Add(room);
                }

                foreach (Room room in elementsOben)
                {
                    roomList.Add(room);
                }
            }
            catch
            {
                // Do nothing
            }
        }

        /// <summary>
        /// The display text is the number, " - ", and then the name with every occurrence of the
        /// number removed. For example, number "101" and name "Office" give "101 - Office".
        /// </summary>
        private void SetValues(List<Element> roomList,  string messageText)
        {
            MessageLabel.Content = messageText;

            // Werte dem Dialog zuweisen
            List<RoomEntry> roomAddList = new List<RoomEntry>();

            foreach (Room room in roomList)
            {
                RoomEntry comboBoxItem = new RoomEntry();
                comboBoxItem.Room = room;

                // Rooms with a null or empty number show only their name.
                if ((room.Number != null) & (room.Number != string.Empty))
                {
                    comboBoxItem.DisplayText =
                        room.Number + " - " + room.Name.Replace(room.Number, string.Empty);
                }
                else
                {
                    comboBoxItem.DisplayText = room.Name;
                }
                roomAddList.Add(comboBoxItem);
            }

            //Ausgabe
            this.RoomComboBox.ItemsSource = roomAddList;
            // The first entry is preselected, so OK returns a room without any pick by the user.
            this.RoomComboBox.SelectedIndex = 0;
        }

        private void Button_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Button_Unassign_Click(object sender, RoutedEventArgs e)
        {
            // Unassign also returns false, so callers check Unassign only when the result is not
            // OK.
            this.DialogResult = false;
            this.Unassign = true;
            this.Close();
        }

        /// <summary>
        /// ToString supplies the combo text, which the constructor compares with selectedRoom.
        /// </summary>
        private sealed class RoomEntry
        {
            public Room Room;
            public string DisplayText;

            public override string ToString()
            {
                return DisplayText;
            }
        }
    }
}
