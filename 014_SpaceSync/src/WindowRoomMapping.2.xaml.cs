using System;
using System.Collections.Generic;
using System.Windows;
using RevitUtils;
using System.IO;
using System.Reflection;

using System.Windows.Forms;
using System.Linq;
using System.Windows.Markup;


using SpaceSync.l;
using Microsoft.Windows.Controls;
using Microsoft.Windows.Controls.Primitives;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowRoomMapping.xaml
    /// </summary>
    public partial class WindowRoomMapping : Window
    {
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
        /// reported.
        /// </summary>
        private void button_Ok_Click(object sender, RoutedEventArgs e)
        {
            List<RoomMappingContainer> roomMappingList
                = (List<RoomMappingContainer>)MappingGrid.ItemsSource;

            List<string> checkList = new List<string>();
            foreach (RoomMappingContainer mapping in roomMappingList)
            {
                if (checkList.Contains(mapping.MappedRoomName))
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
                    (Assembly.GetExecutingAssembly().CodeBase) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, "RoomsSync.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
    }
}
