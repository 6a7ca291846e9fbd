/*
 * Dialog that lists rooms in a grid, proposes new numbers and writes the accepted ones back to the
 * rooms. The grid is bound to the caller's RoomContainer list, and every method casts DataSource
 * back to that list, so edits in the New Nr. column land directly in those objects. Whether
 * currentRoom is set picks the mode: prefix and start value feed ProposeRoomNumbers, or the
 * current room is slotted in after a number chosen in the combo box. Nothing reaches the rooms
 * until OK copies the NewNumber values into Room.Number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using RevitUtils;

namespace RoomNumberUpdate
{
    public partial class WindowRenumberRooms : Form
    {
        #region private Fields

        private string appPath;
        private RevitUtils.Application application;
        /// <summary>
        /// Non-null puts the dialog in insert mode. The Propose button then calls
        /// AutomaticProposeAfterRoom, and prefix and start are disabled.
        /// </summary>
        private Room currentRoom;

        #endregion
        #region Constructors

        /// <summary>
        /// InitializeComponent must run before the grid and combo box exist to be filled.
        /// </summary>
        public WindowRenumberRooms(string appPath, RevitUtils.Application application, List<RoomContainer> roomList, Room insertRoom)
        {
            this.appPath = appPath;
            this.application = application;
            this.currentRoom = insertRoom;
            this.InitializeComponent();
            roomDataGridView.DataSource = roomList;

            foreach (RoomContainer rc in roomList)
            {
                // Offers every current number, in list order, as a possible insert position.
                comboBoxInsertIn.Items.Add(rc.Number);
            }
            if (insertRoom != null)
            {
                textBoxPrefix.Enabled = false;
                textBoxStart.Enabled = false;
                comboBoxInsertIn.Enabled = true;
            }
            else
            {
                textBoxPrefix.Enabled = true;
                textBoxStart.Enabled = true;
                comboBoxInsertIn.Enabled = false;
            }

            if (roomList.Count > 0)
            {
                // Prefills the prefix with the first room's full current number.
                textBoxPrefix.Text = roomList[0].Number;
            }
        }
        #endregion

        #region private Methods

        /// <summary>
        /// Writes only a NewNumber that is non-blank and differs from Number after trimming. For
        /// example, Number "101" with NewNumber " 101 " is skipped, while "102" is assigned as
        /// typed. If one assignment throws, earlier rooms keep their new numbers, the error is
        /// shown, DialogResult is not set to OK, and the form still closes.
        /// </summary>
        void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (RoomContainer rc in (List<RoomContainer>)roomDataGridView.DataSource)
                {
                    if (rc.NewNumber != null &&
                        rc.NewNumber.Trim() != string.Empty &&
                        rc.NewNumber.Trim() != rc.Number.Trim())
                    {
                        rc.Room.Number = rc.NewNumber;
                    }
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                RoomNumberUpdateCommand.ShowErrorDialog(ex);
            }
            this.Close();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is looked for beside the executing assembly. Any failure is
                // swallowed, so a missing help file does nothing.
                string file = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Help.chm";
                Help.ShowHelp(null, file, HelpNavigator.Topic, @"htmlfiles/Revit Room Number Update.htm");
            }
            catch
            {
            }
        }

        void buttonShowElements_Click(object sender, EventArgs e)
        {
            this.application.ActiveDocument.ShowElements(application.ActiveDocument.ActiveView.Elements);
        }

        void roomDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click reports RowIndex -1 and has no room behind it.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Column 0 is the Renumber checkbox, so only the Nr. and Name columns (1 and 2) jump
            // to the room.
            if (e.ColumnIndex > 0 && e.ColumnIndex <= 2)
            {
                RoomContainer rc = ((List<RoomContainer>)roomDataGridView.DataSource)[e.RowIndex];
                SelectAndShowObject(((Element)rc.Room).Id);
            }
        }

        /// <summary>
        /// The current room (matched by its Number) takes the chosen number, and every other room
        /// keeps its own. IncremenNumber is called with 0 to get an integer sort key and with 1 to
        /// bump a clash. After sorting, any room other than the current one whose NewNumber equals
        /// another room's is bumped once, then the list is sorted again. For example, inserting
        /// after "102": the current room and room 102 both read "102", so room 102 is bumped.
        /// </summary>
        private void AutomaticProposeAfterRoom()
        {
            if (comboBoxInsertIn.SelectedItem == null)
            {
                MessageBox.Show("Please select a room number to insert after.");
                return;
            }

            String insertAfter = comboBoxInsertIn.SelectedItem.ToString(); 

            List<RoomContainer> roomList = (List<RoomContainer>)roomDataGridView.DataSource;
            foreach (RoomContainer rc in roomList)
            {
                if (rc.Number == currentRoom.Number)
                {
                    rc.NewNumber = insertAfter;
                    int nr = 0;
                    NumberUtil.IncremenNumber(rc.NewNumber, 0, out nr);
                    rc.NewIntNumber = nr;
                }
                else
                {
                    rc.NewNumber = rc.Number;
                    int nr = 0;
                    NumberUtil.IncremenNumber(rc.NewNumber, 0, out nr);
                    rc.NewIntNumber = nr;
                }
            }

            roomList.Sort(delegate(RoomContainer rc1, RoomContainer rc2)
            {
                return rc1.NewIntNumber.CompareTo(rc2.NewIntNumber);
            });

            foreach (RoomContainer rc1 in roomList)
            {
                foreach (RoomContainer rc2 in roomList)
                {
                    // Rooms that share an old Number never count as clashing with each other. The
                    // break limits each room to one bump per pass.
                    if (
                        rc1.Number != rc2.Number &&
                        rc1.Number != currentRoom.Number &&
                        rc1.NewNumber == rc2.NewNumber
                    )
                    {
                        int nr = 0;
                        rc1.NewNumber = NumberUtil.IncremenNumber(rc1.NewNumber, 1, out nr);
                        rc1.NewIntNumber = nr;
                        break;
                    }
                }
            }

            roomList.Sort(delegate(RoomContainer rc1, RoomContainer rc2)
            {
                return rc1.NewIntNumber.CompareTo(rc2.NewIntNumber);
            });
            // Hands the re-sorted list back to the grid and repaints it so the proposals show.
            roomDataGridView.DataSource = roomList;
            roomDataGridView.Refresh();
        }

        /// <summary>
        /// Validates the inputs and leaves the numbering to ProposeRoomNumbers, then rebinds the
        /// list it returns.
        /// </summary>
        private void AutomaticProposeOfRoomNumbers()
        {
            if (textBoxPrefix.Text == string.Empty)
            {
                MessageBox.Show("Please enter a number");
                return;
            }
            int start = 1;
            // A start such as "1" parses to 1. Blank or non-numeric text stops here with a
            // message.
            if (!int.TryParse(textBoxStart.Text, out start))
            {
                MessageBox.Show("Please enter a valid Number for the start");
                return;
            }

            List<RoomContainer> roomList = ProposeRoomNumbers.ProposeNewRoomNumbers((List<RoomContainer>)roomDataGridView.DataSource, textBoxPrefix.Text, start);
               
            roomDataGridView.DataSource =roomList;
            roomDataGridView.Refresh();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Turns the integer id into an ElementId, replaces the selection with that single element
        /// and shows it in the document.
        /// </summary>
        public void SelectAndShowObject(int id)
        {
            ElementId elemId = new ElementId();
            elemId.Value = id;

            Element element = this.application.ActiveDocument.get_Element(elemId);

            this.application.ActiveDocument.Selection.Clear();
            this.application.ActiveDocument.Selection.Add(element);
            this.application.ActiveDocument.ShowElements(elemId);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Releases designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
