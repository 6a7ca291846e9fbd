using RevitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace SpaceSync
{
    public partial class WindowRoomSelection : Window
    {
        private List<Room> rooms;
        private Room selectedRoom;
        private Level currentLevel;

        public WindowRoomSelection(
          List<Room> roomList,
          string title,
          bool flag,
          string levelName)
        {
            this.InitializeComponent();
            this.Header.Content = (object)title;
            this.Title = title;
            this.rooms = roomList;
            // Needs at least one room; the caller only opens this window when the linked list is
            // not empty.
            this.currentLevel = this.rooms[0].Level;
            foreach (Room room in roomList)
                this.CmbRoomSelector.Items.Add((object)this.GetEQMRoomName(room.Number, room.Name, room.Level, false, true));
            this.CmbRoomSelector.SelectedIndex = 0;
            if (string.Compare(levelName, string.Empty) == 0)
                return;
            this.CmbRoomSelector.SelectedValuePath = levelName;
        }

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

        public Room SelectedRoom
        {
            get => this.selectedRoom;
            set => this.selectedRoom = value;
        }

        private void BtnOk_OnClick(object sender, RoutedEventArgs e)
        {
            string[] strArray = this.CmbRoomSelector.SelectedItem.ToString().Split(new string[1]
            {
        "  "
            }, StringSplitOptions.None);
            if (strArray.Length > 1)
                strArray[0] = strArray[0].Remove(strArray[0].Length - 1, 1);
            // A room is chosen only if its number matches and it is on the level of the first room
            // in the list; otherwise SelectedRoom stays null.
            foreach (Room room in this.rooms)
            {
                string[] strArray1 = strArray[0].Split(new string[1] { " - " }, StringSplitOptions.None);
                if(strArray1.Length > 0)
                { 
                    if (strArray1[0] == room.Number && this.currentLevel == room.Level)
                        this.selectedRoom = room;
                }
                    
            }
            this.DialogResult = true;
        }

        private void BtnCancle_OnClick(object sender, RoutedEventArgs e) => this.Close();
    }
}
