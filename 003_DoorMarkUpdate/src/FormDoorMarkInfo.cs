/*
 * A WinForms dialog that lists door records in a grid. The user can narrow the list with three
 * drop-downs for type, to-room and from-room, edit marks in the grid, and select a room or door in
 * the active Revit document by clicking a cell. The constructor binds the full list and fills the
 * drop-downs. Each drop-down change, and the set-marks check box, rebuilds a filtered list and
 * rebinds the grid to it. Because DoorInfo is a reference type, grid edits made through any
 * filtered list change the same objects held in doorInfoList. After OK, the caller reads those
 * objects through DoorList.
 */
namespace DoorMarkUpdate
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using RevitUtils;

    /// <summary>
    /// Form to display door marks information.
    /// </summary>
    public class FormDoorMarkInfo : Form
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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The grid listing the doors.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;

        /// <summary>
        /// The help button.
        /// </summary>
        private System.Windows.Forms.Button buttonHelp;

        /// <summary>
        /// The cancel button.
        /// </summary>
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The OK button.
        /// </summary>
        private System.Windows.Forms.Button buttonOk;

        /// <summary>
        /// The button showing the elements of the active view.
        /// </summary>
        private System.Windows.Forms.Button buttonShowIn3D;

        /// <summary>
        /// The door type filter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboTypeFilter;

        /// <summary>
        /// The to room filter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboTo;

        /// <summary>
        /// The from room filter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboFrom;

        /// <summary>
        /// The label of the door type filter.
        /// </summary>
        private System.Windows.Forms.Label labelType;

        /// <summary>
        /// The label of the to room filter.
        /// </summary>
        private System.Windows.Forms.Label labelTo;

        /// <summary>
        /// The label of the from room filter.
        /// </summary>
        private System.Windows.Forms.Label labelFrom;

        /// <summary>
        /// The label showing the number of listed doors.
        /// </summary>
        private System.Windows.Forms.Label labelCount;

        /// <summary>
        /// The check box column.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnCheck;

        /// <summary>
        /// The door type column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnType;

        /// <summary>
        /// The to room column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnToRoom;

        /// <summary>
        /// The from room column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFromRoom;

        /// <summary>
        /// The hidden to room key column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnToRoomKey;

        /// <summary>
        /// The hidden from room key column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFromRoomKey;

        /// <summary>
        /// The door column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDoor;

        /// <summary>
        /// The editable door mark column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMark;

        /// <summary>
        /// The hidden door key column.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDoorKey;

        /// <summary>
        /// The check box setting the door mark values.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxSetMarks;

        /// <summary>
        /// Initializes a new instance of the FormDoorMarkInfo class.
        /// </summary>
        /// <param name="application">The revit application. <see cref="RevitUtils.Application"/></param>
        /// <param name="doorList">The door information list.</param>
        /// <param name="appPath">The path to chm help file.</param>
        public FormDoorMarkInfo(global::RevitUtils.Application application, List<DoorInfo> doorList, string appPath)
        {
            try
            {
                this.InitializeComponent();
                this.appPath = appPath;
                // doorInfoList must be assigned before PopulateCombo runs, because filling the
                // drop-downs can raise their index-changed events, and ApplyFilter then walks this
                // list.
                this.doorInfoList = doorList;
                this.revitApp = application;
                // The first binding uses the caller's own list. ApplyFilter later replaces it with
                // new lists that hold the same DoorInfo objects.
                this.dataGridView.DataSource = doorList;

                this.labelCount.Text = StringConstant.Count + doorList.Count.ToString();

                // Runs last, so the grid and the count label already show every door before any
                // filter is applied.
                this.PopulateCombo(doorList);
            }
            catch (System.Exception ex)
            {
                // A failure during setup is reported and the form closes, so the dialog opens only
                // if it was built without errors.
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
                this.Close();
            }
        }

        /// <summary>
        /// Gets doors after user changed value.
        /// </summary>
        /// <value>
        /// Doors list.
        /// </value>
        public List<DoorInfo> DoorList
        {
            // Returns the full door list, whatever the combos currently let through.
            get
            {
                return this.doorInfoList;
            }
        }

        /// <summary>
        /// Help button clicked event handler.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            // The help path is built from the directory of the running assembly, not from the
            // appPath field passed to the constructor.
            try
            {
                // Show help.
                string helpPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\DoorMarkUpdate.chm";
                // Topic id "632" must match a topic inside DoorMarkUpdate.chm.
                Help.ShowHelp(null, helpPath, HelpNavigator.TopicId, "632");
            }
            catch (Exception ex)
            {
                // Help errors go through DoorMarkUpdateApplication.ReportError, while the other
                // handlers use DoorMarkUpdateCommand.ShowErrorDialog.
                DoorMarkUpdateApplication.ReportError(ex);
            }
        }

        /// <summary>
        /// Show door's related room in 3D View.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void ButtonShowIn3D_Click(object sender, EventArgs e)
        {
            // Passes every element of the active view to ShowElements. No door or room selected in
            // the grid is involved.
            this.revitApp.ActiveDocument.ShowElements(this.revitApp.ActiveDocument.ActiveView.Elements);
        }

        /// <summary>
        /// Ok button click.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a mark cell that is still being edited into its DoorInfo. Without this,
                // a value typed but not yet committed would be missing from DoorList.
                this.dataGridView.EndEdit();
                // OK is set only if EndEdit succeeded. On an exception, DialogResult stays unset
                // when the form closes, so the caller does not get OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
            }

            // The form closes whether or not EndEdit threw.
            this.Close();
        }

        /// <summary>
        /// Cancel button click.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The caller checks for Cancel to discard changes. The DoorInfo objects may still hold
            // edits made in the grid.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Populates the combo.
        /// </summary>
        /// <param name="doors">The doors list.</param>
        private void PopulateCombo(List<DoorInfo> doors)
        {
            try
            {
                // Builds one list of distinct values per drop-down. Each list starts with an empty
                // entry that means "no filter".
                List<string> typeList = new List<string>();
                List<string> toRoomList = new List<string>();
                List<string> fromRoomList = new List<string>();

                typeList.Add(string.Empty);
                toRoomList.Add(string.Empty);
                fromRoomList.Add(string.Empty);

                foreach (DoorInfo doorInfo in doors)
                {
                    // Contains keeps each value once. For example, door types "B", "A", "B" give
                    // the list "", "B", "A".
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

                // string.Empty sorts before any non-empty string, so after sorting the empty entry
                // stays at index 0. The example list becomes "", "A", "B".
                typeList.Sort();
                toRoomList.Sort();
                fromRoomList.Sort();

                // The drop-downs are filled one after another. Any index-changed event raised here
                // reaches ApplyFilter while later drop-downs are still empty; ApplyFilter reads
                // their null SelectedItem as no filter.
                this.comboTypeFilter.DataSource = typeList;
                this.comboTo.DataSource = toRoomList;
                this.comboFrom.DataSource = fromRoomList;

                // Select first line empty.
                this.comboTypeFilter.SelectedIndex = 0;
                // Index 0 is the empty entry, so all drop-downs start with no filter and every
                // door is shown.
                this.comboTo.SelectedIndex = 0;
                this.comboFrom.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Apply filter to door list.
        /// </summary>
        private void ApplyFilter()
        {
            try
            {
                // A null selection counts the same as the empty entry, so a drop-down with no
                // items does not filter.
                string selectType = this.comboTypeFilter.SelectedItem == null ? string.Empty : this.comboTypeFilter.SelectedItem.ToString();
                string selectTo = this.comboTo.SelectedItem == null ? string.Empty : this.comboTo.SelectedItem.ToString();
                string selectFrom = this.comboFrom.SelectedItem == null ? string.Empty : this.comboFrom.SelectedItem.ToString();
                List<DoorInfo> doors = new List<DoorInfo>();

                foreach (DoorInfo doorInfo in this.doorInfoList)
                {
                    // The three checks are combined with AND, and an empty selection matches any
                    // value. For example, type "A", to-room empty and from-room "Hall" keeps only
                    // type-A doors whose FromRoomName is "Hall".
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

                // Rebinding to a new list is what the grid shows from now on.
                // DataGridView_CellClick casts this DataSource, so its row indexes refer to this
                // filtered list.
                this.dataGridView.DataSource = doors;
                // The count shows the filtered number, not the total in doorInfoList.
                this.labelCount.Text = StringConstant.Count + doors.Count.ToString();
            }
            catch (System.Exception ex)
            {
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Filter combo index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void FilterType_IndexChanged(object sender, EventArgs e)
        {
            // All three drop-downs rebuild the list from the full doorInfoList. Each change
            // applies all current selections together, not only the one that changed.
            this.ApplyFilter();
        }

        /// <summary>
        /// To room combo index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void FilterTo_IndexChanged(object sender, EventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// From room combo index changed.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void FilterFrom_IndexChanged(object sender, EventArgs e)
        {
            this.ApplyFilter();
        }

        /// <summary>
        /// Sets the door mark values of all doors and refreshes the list.
        /// </summary>
        /// <param name="sender">Sender's object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        private void CheckBoxSetMarks_CheckedChanged(object sender, EventArgs e)
        {
            // Marks are set on every door in the full list, including doors hidden by the current
            // filter.
            DoorInfoProcessor.SetDoorMarkValues(this.doorInfoList, this.checkBoxSetMarks.Checked);
            // Rebinding makes the grid show the new mark values in the current filtered view.
            this.ApplyFilter();
        }

        /// <summary>
        /// Event handler when the user clicks a cell in DataGridView.
        /// To select the room / door in active view.
        /// </summary>
        /// <param name="sender">The DataGridView.</param>
        /// <param name="e">Arguments that describe the DataGridView object.</param>
        private void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative row index means the column header was clicked, and there is no door
                // row to read.
                if (e.RowIndex < 0)
                {
                    return;
                }

                // Row index e.RowIndex maps directly into the bound list. This holds because
                // AllowUserToAddRows is false, so the grid has no extra new-row line past the last
                // record.
                DoorInfo selectedDoor = ((List<DoorInfo>)this.dataGridView.DataSource)[e.RowIndex];

                // Indexes 2 and 3 are the room columns as declared in InitializeComponent;
                // reordering or inserting columns changes which cell opens which element.
                if (e.ColumnIndex == 2)
                {
                    // ToRoomName
                    if (selectedDoor.ToRoom != null)
                    {
                        // Room cells act only when a room is linked. A door with no room on that
                        // side does nothing here.
                        this.SelectAndShowObject(selectedDoor.ToRoom.Id);
                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    // FromRoomName
                    if (selectedDoor.FromRoom != null)
                    {
                        this.SelectAndShowObject(selectedDoor.FromRoom.Id);
                    }
                }
                else if (e.ColumnIndex > 4)
                {
                    // Any column from DoorName next.
                    if (selectedDoor.DoorInstance != null)
                    {
                        // Columns from index 5 up select the door. Of these, only the door and
                        // mark columns are visible, because columns 5 and 8 are hidden. Clicks on
                        // the check and type columns, indexes 0 and 1, do nothing.
                        this.SelectAndShowObject(selectedDoor.DoorInstance.Id);
                    }
                }
            }
            catch (System.Exception ex)
            {
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Select and show element by Id.
        /// </summary>
        /// <param name="id">The unique Id.</param>
        public void SelectAndShowObject(int id)
        {
            try
            {
                // Builds an ElementId from the int Id that was clicked, then looks up the matching
                // element in the active document.
                ElementId elementId = new ElementId();
                elementId.Value = id;
                Element element = this.revitApp.ActiveDocument.get_Element(elementId);

                // The selection is cleared first, so only the clicked element ends up selected.
                this.revitApp.ActiveDocument.Selection.Elements.Clear();
                this.revitApp.ActiveDocument.Selection.Elements.Add(element);
                // Selecting the element does not bring it into view; ShowElements does that.
                this.revitApp.ActiveDocument.ShowElements(elementId);
            }
            catch (System.Exception ex)
            {
                // Failures in the lookup or selection are reported in a dialog and the form stays
                // open.
                DoorMarkUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose. On finalization, only
            // the base class cleans up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDoorMarkInfo));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.columnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnToRoom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFromRoom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnToRoomKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFromRoomKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDoor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDoorKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonShowIn3D = new System.Windows.Forms.Button();
            this.comboTypeFilter = new System.Windows.Forms.ComboBox();
            this.comboTo = new System.Windows.Forms.ComboBox();
            this.comboFrom = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelTo = new System.Windows.Forms.Label();
            this.labelFrom = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.checkBoxSetMarks = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();

            // dataGridView
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                this.columnCheck,
                this.columnType,
                this.columnToRoom,
                this.columnFromRoom,
                this.columnToRoomKey,
                this.columnFromRoomKey,
                this.columnDoor,
                this.columnMark,
                this.columnDoorKey
            });
            this.dataGridView.Location = new System.Drawing.Point(12, 53);
            this.dataGridView.Name = TextResources.br(58472717);
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(743, 190);
            this.dataGridView.TabIndex = 23;
            this.dataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellClick);

            // columnCheck
            this.columnCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.columnCheck.DataPropertyName = TextResources.br(58472808);
            this.columnCheck.FalseValue = TextResources.br(58472805);
            this.columnCheck.HeaderText = TextResources.br(58472808);
            this.columnCheck.IndeterminateValue = string.Empty;
            this.columnCheck.Name = TextResources.br(58472808);
            this.columnCheck.TrueValue = TextResources.br(58472817);
            this.columnCheck.Width = 48;

            // columnType
            this.columnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnType.DataPropertyName = TextResources.br(58472780);
            this.columnType.HeaderText = TextResources.br(58472780);
            this.columnType.Name = TextResources.br(58472780);
            this.columnType.ReadOnly = true;
            this.columnType.Width = 56;

            // columnToRoom
            this.columnToRoom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnToRoom.DataPropertyName = TextResources.br(58472775);
            this.columnToRoom.HeaderText = TextResources.br(58473128);
            this.columnToRoom.Name = TextResources.br(58473126);
            this.columnToRoom.ReadOnly = true;
            this.columnToRoom.Width = 70;

            // columnFromRoom
            this.columnFromRoom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnFromRoom.DataPropertyName = TextResources.br(58473139);
            this.columnFromRoom.HeaderText = TextResources.br(58473094);
            this.columnFromRoom.Name = TextResources.br(58473110);
            this.columnFromRoom.ReadOnly = true;
            this.columnFromRoom.Width = 79;

            // columnToRoomKey
            this.columnToRoomKey.DataPropertyName = TextResources.br(58473126);
            this.columnToRoomKey.HeaderText = TextResources.br(58473189);
            this.columnToRoomKey.Name = TextResources.br(58473189);
            this.columnToRoomKey.Visible = false;

            // columnFromRoomKey
            this.columnFromRoomKey.DataPropertyName = TextResources.br(58473110);
            this.columnFromRoomKey.HeaderText = TextResources.br(58473214);
            this.columnFromRoomKey.Name = TextResources.br(58473214);
            this.columnFromRoomKey.Visible = false;

            // columnDoor
            this.columnDoor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnDoor.DataPropertyName = TextResources.br(58472620);
            this.columnDoor.HeaderText = TextResources.br(58473207);
            this.columnDoor.Name = TextResources.br(58473178);
            this.columnDoor.ReadOnly = true;
            this.columnDoor.Width = 86;

            // columnMark
            this.columnMark.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnMark.DataPropertyName = TextResources.br(58473004);
            this.columnMark.HeaderText = TextResources.br(58473018);
            this.columnMark.Name = TextResources.br(58473004);
            this.columnMark.Width = 117;

            // columnDoorKey
            this.columnDoorKey.DataPropertyName = TextResources.br(58472964);
            this.columnDoorKey.HeaderText = TextResources.br(58472964);
            this.columnDoorKey.Name = TextResources.br(58472964);
            this.columnDoorKey.Visible = false;

            // buttonHelp
            this.buttonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonHelp.CausesValidation = false;
            this.buttonHelp.Location = new System.Drawing.Point(329, 249);
            this.buttonHelp.Name = TextResources.br(58472983);
            this.buttonHelp.Size = new System.Drawing.Size(102, 23);
            this.buttonHelp.TabIndex = 35;
            this.buttonHelp.Text = TextResources.br(58473080);
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);

            // buttonCancel
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.Location = new System.Drawing.Point(653, 249);
            this.buttonCancel.Name = TextResources.br(58473075);
            this.buttonCancel.Size = new System.Drawing.Size(102, 23);
            this.buttonCancel.TabIndex = 36;
            this.buttonCancel.Text = TextResources.br(58473030);
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);

            // buttonOk
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.CausesValidation = false;
            this.buttonOk.Location = new System.Drawing.Point(545, 249);
            this.buttonOk.Name = TextResources.br(58473043);
            this.buttonOk.Size = new System.Drawing.Size(102, 23);
            this.buttonOk.TabIndex = 37;
            this.buttonOk.Text = TextResources.br(58473378);
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.OkButton_Click);

            // buttonShowIn3D
            this.buttonShowIn3D.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonShowIn3D.CausesValidation = false;
            this.buttonShowIn3D.Location = new System.Drawing.Point(437, 249);
            this.buttonShowIn3D.Name = TextResources.br(58473403);
            this.buttonShowIn3D.Size = new System.Drawing.Size(102, 23);
            this.buttonShowIn3D.TabIndex = 38;
            this.buttonShowIn3D.Text = TextResources.br(58473345);
            this.buttonShowIn3D.UseVisualStyleBackColor = true;
            this.buttonShowIn3D.Click += new System.EventHandler(this.ButtonShowIn3D_Click);

            // comboTypeFilter
            this.comboTypeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTypeFilter.FormattingEnabled = true;
            this.comboTypeFilter.Location = new System.Drawing.Point(12, 26);
            this.comboTypeFilter.Name = TextResources.br(58473362);
            this.comboTypeFilter.Size = new System.Drawing.Size(205, 21);
            this.comboTypeFilter.TabIndex = 39;
            this.comboTypeFilter.SelectedIndexChanged += new System.EventHandler(this.FilterType_IndexChanged);

            // comboTo
            this.comboTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTo.FormattingEnabled = true;
            this.comboTo.Location = new System.Drawing.Point(223, 26);
            this.comboTo.Name = TextResources.br(58473445);
            this.comboTo.Size = new System.Drawing.Size(128, 21);
            this.comboTo.TabIndex = 40;
            this.comboTo.SelectedIndexChanged += new System.EventHandler(this.FilterTo_IndexChanged);

            // comboFrom
            this.comboFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFrom.FormattingEnabled = true;
            this.comboFrom.Location = new System.Drawing.Point(357, 26);
            this.comboFrom.Name = TextResources.br(58473418);
            this.comboFrom.Size = new System.Drawing.Size(128, 21);
            this.comboFrom.TabIndex = 41;
            this.comboFrom.SelectedIndexChanged += new System.EventHandler(this.FilterFrom_IndexChanged);

            // labelType
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(12, 8);
            this.labelType.Name = TextResources.br(58473425);
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 42;
            this.labelType.Text = TextResources.br(58472780);

            // labelTo
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(220, 8);
            this.labelTo.Name = TextResources.br(58473262);
            this.labelTo.Size = new System.Drawing.Size(51, 13);
            this.labelTo.TabIndex = 43;
            this.labelTo.Text = TextResources.br(58473128);

            // labelFrom
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(354, 8);
            this.labelFrom.Name = TextResources.br(58473275);
            this.labelFrom.Size = new System.Drawing.Size(61, 13);
            this.labelFrom.TabIndex = 44;
            this.labelFrom.Text = TextResources.br(58473094);

            // labelCount
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(497, 29);
            this.labelCount.Name = TextResources.br(58473224);
            this.labelCount.Size = new System.Drawing.Size(61, 13);
            this.labelCount.TabIndex = 45;
            this.labelCount.Text = TextResources.br(58473094);

            // checkBoxSetMarks
            this.checkBoxSetMarks.AutoSize = true;
            this.checkBoxSetMarks.Location = new System.Drawing.Point(560, 28);
            this.checkBoxSetMarks.Name = TextResources.br(58473240);
            this.checkBoxSetMarks.Size = new System.Drawing.Size(195, 17);
            this.checkBoxSetMarks.TabIndex = 46;
            this.checkBoxSetMarks.Text = TextResources.br(58473338);
            this.checkBoxSetMarks.UseVisualStyleBackColor = true;
            this.checkBoxSetMarks.CheckedChanged += new System.EventHandler(this.CheckBoxSetMarks_CheckedChanged);

            // FormDoorMarkInfo
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(767, 284);
            this.Controls.Add(this.checkBoxSetMarks);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.comboFrom);
            this.Controls.Add(this.comboTo);
            this.Controls.Add(this.comboTypeFilter);
            this.Controls.Add(this.buttonShowIn3D);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.dataGridView);
            this.Icon = (System.Drawing.Icon)resources.GetObject(TextResources.br(58473311));
            this.MinimumSize = new System.Drawing.Size(658, 322);
            this.Name = TextResources.br(58473632);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = TextResources.br(58473655);
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
