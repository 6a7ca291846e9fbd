namespace DoorMarkUpdate
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using RevitUtils;

    /// <summary>
    /// Form to display door marks information.
    /// </summary>
    public partial class WindowDoorMarkInfo : Window
    {
        /// <summary>
        /// The Revit application. <see cref="RevitUtils.Application"/>
        /// </summary>
        private global::RevitUtils.Application revitApp;

        /// <summary>
        /// The door information list.
        /// </summary>
        private List<DoorInfo> doorInfoList;

        /// <summary>
        /// The path to DoorMarkUpdate.chm help file.
        /// </summary>
        private string appPath;

        /// <summary>
        /// Initializes a new instance of the DoorMarkUpdate.WindowDoorMarkInfo class.
        /// </summary>
        /// <param name="revit">The revit application. <see cref="RevitUtils.Application"/></param>
        /// <param name="doorList">The door information list.</param>
        /// <param name="appPath">The path to chm help file.</param>
        public WindowDoorMarkInfo(global::RevitUtils.Application revit, List<DoorInfo> doorList, string appPath)
        {
            this.InitializeComponent();
            this.appPath = appPath;
            this.doorInfoList = doorList;
            this.revitApp = revit;
            // ItemsSource points at the caller's list, so grid edits change the same DoorInfo
            // objects the caller reads through DoorList.
            this.doorGrid.ItemsSource = doorList;

            this.countLabel.Content = StringConstant.Count + doorList.Count.ToString();

            this.PopulateCombo(doorList);
        }

        /// <summary>
        /// Gets doors after user changed value.
        /// </summary>
        /// <value>
        /// Doors list.
        /// </value>
        public List<DoorInfo> DoorList
        {
            get
            {
                // Returns the full door list, whatever the combos currently let through.
                return this.doorInfoList;
            }
        }

        /// <summary>
        /// Populates the combo.
        /// </summary>
        /// <param name="doors">The doors list.</param>
        private void PopulateCombo(List<DoorInfo> doors)
        {
            List<string> typeList = new List<string>();
            List<string> toRoomList = new List<string>();
            List<string> fromRoomList = new List<string>();

            // The empty entry lets index 0 stand for "no filter"; sorting leaves it first.
            typeList.Add(string.Empty);
            toRoomList.Add(string.Empty);
            fromRoomList.Add(string.Empty);

            foreach (DoorInfo doorInfo in doors)
            {
                if (!typeList.Contains(doorInfo.Type))
                {
                    typeList.Add(doorInfo.Type);
                }

                if (!toRoomList.Contains(doorInfo.ToRoomName))
                {
                    toRoomList.Add(doorInfo.ToRoomName);
                }

                if (!fromRoomList.Contains(doorInfo.FromRoomName))
                {
                    fromRoomList.Add(doorInfo.FromRoomName);
                }
            }

            typeList.Sort();
            toRoomList.Sort();
            fromRoomList.Sort();

            // Setting ItemsSource can fire SelectionChanged and call ApplyFilter while later
            // combos are still unbound; their null SelectedItem counts as no filter.
            this.typeFilter.ItemsSource = typeList;
            this.toRoomFilter.ItemsSource = toRoomList;
            this.fromRoomFilter.ItemsSource = fromRoomList;

            // Select first line empty.
            this.typeFilter.SelectedIndex = 0;
            this.toRoomFilter.SelectedIndex = 0;
            this.fromRoomFilter.SelectedIndex = 0;
        }

        /// <summary>
        /// Ok button click.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Select and show element by Id.
        /// </summary>
        /// <param name="id">The unique Id.</param>
        public void SelectAndShowObject(int id)
        {
            // The element id is built from an int, so ids are limited to the int range.
            ElementId elementId = new ElementId();
            elementId.Value = id;
            Element element = this.revitApp.ActiveDocument.get_Element(elementId);

            // The selection is cleared first so only the requested element is selected when the
            // view zooms to it.
            this.revitApp.ActiveDocument.Selection.Elements.Clear();
            this.revitApp.ActiveDocument.Selection.Elements.Add(element);
            this.revitApp.ActiveDocument.ShowElements(elementId);
        }

        /// <summary>
        /// Current cell changed: selects and shows the room of a room column, else the door.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void DoorGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            DoorInfo selectedDoor = this.doorGrid.CurrentCell.Item as DoorInfo;
            if (selectedDoor == null || this.doorGrid.CurrentCell.Column == null)
            {
                return;
            }

            string column = this.doorGrid.CurrentCell.Column.SortMemberPath;
            if (column == "ToRoomName")
            {
                if (selectedDoor.ToRoom != null)
                {
                    this.SelectAndShowObject(selectedDoor.ToRoom.Id);
                }
            }
            else if (column == "FromRoomName")
            {
                if (selectedDoor.FromRoom != null)
                {
                    this.SelectAndShowObject(selectedDoor.FromRoom.Id);
                }
            }
            else if (selectedDoor.DoorInstance != null)
            {
                this.SelectAndShowObject(selectedDoor.DoorInstance.Id);
            }
        }

        /// <summary>
        /// Apply filter to door list.
        /// </summary>
        private void ApplyFilter()
        {
            // A null selection counts as the empty entry, which matches every door.
            string selectType = this.typeFilter.SelectedItem == null ? string.Empty : this.typeFilter.SelectedItem.ToString();
            string selectTo = this.toRoomFilter.SelectedItem == null ? string.Empty : this.toRoomFilter.SelectedItem.ToString();
            string selectFrom = this.fromRoomFilter.SelectedItem == null ? string.Empty : this.fromRoomFilter.SelectedItem.ToString();
            List<DoorInfo> doors = new List<DoorInfo>();

            foreach (DoorInfo doorInfo in this.doorInfoList)
            {
                // An empty selection skips its test, so each combo narrows the list only when a
                // value is picked.
                if (doorInfo.Type == selectType || selectType == string.Empty)
                {
                    if (doorInfo.ToRoomName == selectTo || selectTo == string.Empty)
                    {
                        if (doorInfo.FromRoomName == selectFrom || selectFrom == string.Empty)
                        {
                            doors.Add(doorInfo);
                        }
                    }
                }
            }

            this.doorGrid.ItemsSource = doors;
            // Refresh makes the grid redraw after a fresh list replaces the source.
            this.doorGrid.Items.Refresh();
            this.countLabel.Content = StringConstant.Count + doors.Count.ToString();
        }

        /// <summary>
        /// Show door's related room in 3D View.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void ButtonShowIn3D_Click(object sender, RoutedEventArgs e)
        {
            this.revitApp.ActiveDocument.ShowElements(this.revitApp.ActiveDocument.ActiveView.Elements);
        }

        /// <summary>
        /// Selected index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">A <see cref="SelectionChangedEventArgs"/> that contains the event data.</param>
        private void FilterType_IndexChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// Selected index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">A <see cref="SelectionChangedEventArgs"/> that contains the event data.</param>
        private void FilterTo_IndexChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// Selected index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">A <see cref="SelectionChangedEventArgs"/> that contains the event data.</param>
        private void FilterFrom_IndexChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// Help button clicked event handler.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            // Show help.
            string helpPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\DoorMarkUpdate.chm";
            // Topic id "632" has to exist in DoorMarkUpdate.chm.
            System.Windows.Forms.Help.ShowHelp(null, helpPath, HelpNavigator.TopicId, "632");
        }

        /// <summary>
        /// Cancel button click.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it already; the Close
            // call after it is extra.
            this.DialogResult = false;
            this.Close();
        }
    }
}
