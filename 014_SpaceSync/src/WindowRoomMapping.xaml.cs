using RevitUtils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using System.IO;
using System.Reflection;

using System.Windows.Forms;
using System.Windows.Markup;


using SpaceSync.Localization;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowRoomMapping.xaml
    /// </summary>
    public partial class WindowRoomMapping : Window
    {
        private bool unmappedToggled = false;
        private bool mappedToggled = false;

        private List<RoomMappingContainer> mappingList;

#if PLAIN_TWIN
        // The plain twin's members inside #if PLAIN_TWIN repeat members of the XAML-matching part
        // below or name controls no XAML has (LstlinkedFiles, CmbUpdateRoomSelector,
        // BtnDisplayUnmapped), so they stay out of the build.
        /// <summary>
        /// Builds the review list from the proposed map and fills the combo box with host rooms not
        /// already used as mapped rooms.
        /// </summary>
        public WindowRoomMapping(
          Dictionary<Room, Room> roomToMatch,
          List<Room> nomenclatureRooms,
          List<Element> roomList)
        {
            this.InitializeComponent();
            this.mappingList = new List<RoomMappingContainer>();
            foreach (Room key in roomToMatch.Keys)
            {
                string _referenceName;
                string eqmRefName = this.GetEQMRefName(key.Number, out _referenceName);
                string _updateName;
                string eqmUpdateName = this.GetEQMRefName(roomToMatch[key].Number, out _updateName);
                if(_referenceName == string.Empty)
                    _referenceName = key.Name.Replace(key.Number, "");
                if (_updateName == string.Empty)
                    _updateName = roomToMatch[key].Name.Replace(key.Number, "");
                this.mappingList.Add(new RoomMappingContainer()
                {
                    CurrentRoom = key,
                    MappedRoom = roomToMatch[key],
                    CurrentRoomName = _referenceName,
                    MappedRoomName = _updateName
                });
            }
            List<Room> rooms = new List<Room>();
            foreach (Element nomenclatureRoom in nomenclatureRooms)
                rooms.Add(nomenclatureRoom as Room);
            List<Room> list1 = new List<Room>();
            foreach (Element room in roomList)
                list1.Add((Room)room);
            foreach (RoomMappingContainer mapping in this.mappingList)
            {
                foreach (Room room in rooms)
                {
                    if (room.Id == mapping.MappedRoom.Id)
                        list1.Remove(room);
                }
            }
            foreach (Room room in list1)
            {
                // Each remaining room is added once, after all mapped rooms are removed.
                this.CmbUpdateRoomSelector.Items.Add(this.GetEQMRoomName(room.Number, room.Name, room.Level, false, true));
                this.CmbUpdateRoomSelector.SelectedIndex = 0;
            }
            this.LstlinkedFiles.ItemsSource = this.mappingList;
        }

        public List<RoomMappingContainer> MappingList
        {
            get => this.mappingList;
            set => this.mappingList = value;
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
            if(_includeRoomNumber)
                stringBuilder.Append(_roomNumber);
                
            if(_roomName != null)
            {
                if (stringBuilder.Length > 0)
                    stringBuilder.Append(" - ");
                stringBuilder.Append(_roomName);
            }

            if (_includeLevelName)
            {
                stringBuilder.Append("  <");
                stringBuilder.Append(_level.Name);
                stringBuilder.Append(">");
            }
            return stringBuilder.ToString();
        }

        private string GetEQMRefName(string num, out string _name)
        {
            _name = string.Empty;
            return num;
        }

#if PLAIN_TWIN
        /// <summary>
        /// Moves the linked room of the highlighted row onto the first row that has none, after
        /// clearing any row already holding the room chosen in the combo box.
        /// </summary>
        private void BtnMapRoom_OnClick(object sender, RoutedEventArgs e)
        {
            int selectedIndex = this.LstlinkedFiles.SelectedIndex;
            if (selectedIndex == -1)
            {
                MessageBox.Show(SpaceSync.Resources.CHOOSE_AN_UNMAPPED_ROOM, SpaceSync.Resources.TITLE_MSG, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                foreach (RoomMappingContainer mapping in this.mappingList)
                {
                    if (mapping.MappedRoom == null)
                    {
                        foreach (RoomMappingContainer _roomMap in this.mappingList)
                        {
                            if (_roomMap.MappedRoom != null && this.CmbUpdateRoomSelector.SelectedItem.ToString() == this.GetEQMRoomName(_roomMap.MappedRoom.Number, _roomMap.MappedRoom.Name, _roomMap.MappedRoom.Level, false, true))
                            {
                                string mappedEntry = _roomMap.MappedRoom.Number + " - " + _roomMap.MappedRoom.Name + "  <" + _roomMap.MappedRoom.Level.Name + ">";
                                if (this.CmbUpdateRoomSelector.Items.Contains(mappedEntry))
                                    this.CmbUpdateRoomSelector.Items.Remove(mappedEntry);
                                _roomMap.MappedRoom = null;
                            }
                        }
                        mapping.MappedRoom = this.mappingList[selectedIndex].MappedRoom;
                        this.mappingList[selectedIndex].MappedRoom = null;
                        // Writes the combo text straight into the host room name, inside the open
                        // command transaction.
                        mapping.CurrentRoom.LookupParameter("Room Name").Set(this.CmbUpdateRoomSelector.Text);
                        this.CmbUpdateRoomSelector.Items.Remove(this.CmbUpdateRoomSelector.SelectedItem);
                        if (this.CmbUpdateRoomSelector.Items.Count > 0)
                            this.CmbUpdateRoomSelector.SelectedIndex = 0;
                        // Reset to null first so the list rebinds and shows the changed rows.
                        this.LstlinkedFiles.ItemsSource = null;
                        this.LstlinkedFiles.ItemsSource = this.mappingList;
                        break;
                    }
                }
            }
        }

#endif
        private string ReplaceString(string str, string oldValue, string newValue)
        {
            int startIndex = 0;
            int num;
            while ((num = str.IndexOf(oldValue, startIndex)) >= 0)
            {
                str = str.Remove(num, oldValue.Length).Insert(num, newValue);
                startIndex = num + newValue.Length;
            }
            return str;
        }

        private void BtnUnmapRoom_OnClick(object sender, RoutedEventArgs e) => this.unmappedToggled = !this.unmappedToggled;

        private void BtnMatchRooms_OnClick(object sender, RoutedEventArgs e) => this.mappedToggled = !this.mappedToggled;

#if PLAIN_TWIN
        private void BtnDisplayUnmapped_OnClick(object sender, RoutedEventArgs e)
        {
            if (this.BtnDisplayUnmapped.IsChecked.Value)
            {
                // Iterate thru each object in the mappingList
                foreach (RoomMappingContainer mapping in this.mappingList)
                {
                    // Check if the MappedRoom object equals null
                    if (mapping.MappedRoom == null)
                        // Remove the current item from the LstlinkedFiles ItemsSource
                        this.LstlinkedFiles.ItemsSource = this.LstlinkedFiles.ItemsSource.OfType<object>().Where<object>(obj =>
                        {
                            RoomMappingContainer container = (RoomMappingContainer) obj;
                            return container != null && container != mapping;
                        });
                }
            }
            else
            {
                // Clear all the items in LstlinkedFiles
                this.LstlinkedFiles.ItemsSource = null;
                // Re-Assign LstlinkedFiles ItemsSource to be all the mapped rooms and the unmapped rooms
                this.LstlinkedFiles.ItemsSource = this.mappingList;
            }
        }

#endif
        /// <summary>
        /// Setting DialogResult closes the window; Cancel closes with a null result, which the
        /// caller treats as not applied.
        /// </summary>
        private void BtnOk_OnClick(object sender, RoutedEventArgs e) => this.DialogResult = true;

        private void BtnCancle_OnClick(object sender, RoutedEventArgs e) => this.Close();

        /// <summary>
        /// Rooms offered in the picker when a row is edited. Each WindowRoomSelection sorts this
        /// list in place, so its order changes after the first edit.
        /// </summary>
        private List<Room> roomSelectionList;

        /// <summary>
        /// Builds one grid row per room in roomList, in that order. Rooms that are keys in
        /// roomMappingdict start with their mapped room. The others start with MappedRoom null and
        /// the not-assigned text. Every element of roomList must be a Room or the foreach cast
        /// throws.
        /// </summary>
        public WindowRoomMapping(Dictionary<Room, Room> roomMappingdict,
            List<Room> roomSelectionList, List<Element> roomList)
        {
            InitializeComponent();
            this.roomSelectionList = roomSelectionList;

            List<RoomMappingContainer> roomMappingList
                = new List<RoomMappingContainer>();

            RoomMappingContainer roomMapping;
            RoomMappingContainer roomNoMapping;
            foreach (Room room in roomList)
            {
                if (roomMappingdict.ContainsKey(room))
                {
                    roomMapping = new RoomMappingContainer();
                    roomMapping.CurrentRoom = room;
                    roomMapping.MappedRoom = roomMappingdict[room];
                    roomMapping.CurrentRoomName = roomMapping.CurrentRoom.Name;
                    roomMapping.MappedRoomName = roomMapping.MappedRoom.Name;

                    roomMappingList.Add(roomMapping);
                }
                else
                {
                    roomNoMapping = new RoomMappingContainer();
                    roomNoMapping.CurrentRoom = room;
                    roomNoMapping.MappedRoom = null;
                    roomNoMapping.CurrentRoomName = roomNoMapping.CurrentRoom.Name;
                    roomNoMapping.MappedRoomName = Strings.WindowRoomMapping_NotAssigned;

                    roomMappingList.Add(roomNoMapping);
                }
            }
            MappingGrid.ItemsSource = roomMappingList;
        }

        /// <summary>
        /// Returns the grid's own list, so it includes picker edits and rows set back to
        /// unassigned.
        /// </summary>
        public List<RoomMappingContainer> MappingList
        {
            get
            {
                return (List<RoomMappingContainer>)MappingGrid.ItemsSource;
            }
        }

        /// <summary>
        /// In-cell editing is always cancelled. A row changes only through the result of the room
        /// picker.
        /// </summary>
        private void roomMapping_DataGrid_BeginningEdit(object sender,
            DataGridBeginningEditEventArgs e)
        {
            bool dialogOk = true;

            // The row index is used to address the same entry in ItemsSource.
            int selectedIndexCurrentRow = e.Row.GetIndex();
            e.Cancel = true;

            // Holt die Liste aller Elemente des dataGrid
            List<RoomMappingContainer> roomMappingList
                = (List<RoomMappingContainer>)MappingGrid.ItemsSource;

            // Unassign is enabled here, so the picker can also clear a mapping. The current mapped
            // name is passed to preselect a matching entry.
            WindowRoomSelection windowRoomSelection = new WindowRoomSelection(roomSelectionList,
                Strings.WindowRoomMapping_Hint, true,
                roomMappingList[selectedIndexCurrentRow].MappedRoomName);
            windowRoomSelection.ShowDialog();

            if (windowRoomSelection.DialogResult == dialogOk)
            {
                roomMappingList[selectedIndexCurrentRow]
                .MappedRoom = windowRoomSelection.SelectedRoom;
                roomMappingList[selectedIndexCurrentRow]
                    .MappedRoomName = windowRoomSelection.SelectedRoom.Name;

                // The entry is changed in the list rather than through the cell, so the rows are
                // redrawn to show the new name.
                MappingGrid.Items.Refresh();
            }
            else if (windowRoomSelection.Unassign == true)
            {
                roomMappingList[selectedIndexCurrentRow]
                    .MappedRoom = null;
                roomMappingList[selectedIndexCurrentRow]
                    .MappedRoomName = Strings.WindowRoomMapping_NotAssigned;
                MappingGrid.Items.Refresh();
            }
        }

        private void button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Names shared by more than one row trigger a warning. Yes keeps this dialog open for
        /// correction. No continues, and the dialog closes with true after the last row. Rows are
        /// compared by name, not by room, so two different rooms with the same name are also
        /// reported; rows left unassigned are not.
        /// </summary>
        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            List<RoomMappingContainer> roomMappingList
                = (List<RoomMappingContainer>)MappingGrid.ItemsSource;

            List<string> checkList = new List<string>();
            foreach (RoomMappingContainer mapping in roomMappingList)
            {
                if (mapping.MappedRoom != null && checkList.Contains(mapping.MappedRoomName))
                {
                    if (System.Windows.MessageBox.Show(Strings.WindowRoomMapping_1
                        + mapping.MappedRoomName
                        + Strings.WindowRoomMapping_2
                        , Strings.WindowRoomMapping_3
                        , MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
                checkList.Add(mapping.MappedRoomName);
            }

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// The help file is looked up three folders above the assembly's folder. Any exception is
        /// swallowed, so a failure leaves the dialog open and unchanged.
        /// </summary>
        private void button_Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pfad den Système
                string helpFile = Path.GetDirectoryName
                    (Assembly.GetExecutingAssembly().Location) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.Topic, "RoomsSync.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
    }
}
