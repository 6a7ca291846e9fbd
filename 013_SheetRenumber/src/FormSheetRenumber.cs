/*
 * Shows a modal grid of sheets in which each row pairs a sheet's current number with an editable
 * new number, and hands the list back for writing when the user confirms. The list in _sheets is
 * loaded once through SheetUtil and is also the grid's DataSource, so the handlers treat a grid
 * row index as an index into _sheets and rely on both keeping the same order. Cell edits,
 * auto-renumbering and the move buttons change only NewNumber values and list order in memory.
 * Nothing leaves the form until the Renumber button passes the list to SheetUtil.UpdateSheet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using RevitUtils;

namespace SheetRenumber
{
    public class FormSheetRenumber : Form
    {
        #region Private Fields

        /// <summary>
        /// The grid's bound list; a row index in the grid is used directly as an index here.
        /// </summary>
        private List<SheetContainer> _sheets;

        /// <summary>
        /// Set while PopulateSheets runs so a nested call returns at once instead of reloading.
        /// </summary>
        private bool incrLock = false;
        private IContainer components;
        private GroupBox groupBox5;
        private Button btnAutoRenumber;
        private DataGridView dataGridViewSheets;
        private Button btnHelp;
        private Button btnRenumber;
        private Button btnCancel;
        private RevitUtils.Application _application;
        private DataGridViewTextBoxColumn dataSheetNumber;

        private DataGridViewTextBoxColumn dataSheetName;

        private DataGridViewTextBoxColumn dataColumnOrder;

        private DataGridViewTextBoxColumn dataNewSheetNum;

        private DataGridViewTextBoxColumn accSheetName;
        #endregion

        #region Constructors

        public FormSheetRenumber(RevitUtils.Application application)
        {
            this._application = application;

            // The grid has to exist before PopulateSheets binds the sheet list to it.
            this.InitializeComponent();

            this.PopulateSheets();
        }

        #endregion

        #region Methods

        #region Private Methods

        private void PopulateSheets()
        {
            if (this.incrLock)
                return;

            this.incrLock = true;

            try
            {
                this._sheets = SheetUtil.GetSheets(this._application);

                this.UpdateDataGrid();
            }
            finally
            {
                // Cleared in finally so a failure while loading does not block later loads.
                this.incrLock = false;
            }
        }

        private void UpdateDataGrid()
        {
            if (this._sheets != null)
            {
                // Sorted in place by Number, then by Order; the second sort sets the final row
                // order.
                this._sheets.Sort((e, s) => e.Number.CompareTo(s.Number));
                this._sheets.Sort((e, s) => e.Order.CompareTo(s.Order));

                // The list is bound only once; later calls sort the same bound list in place and
                // only redraw the grid.
                if (this.dataGridViewSheets.DataSource == null)
                    this.dataGridViewSheets.DataSource = _sheets;
                

                this.dataGridViewSheets.Update();
                this.dataGridViewSheets.Refresh();
            }
        }

        private void UpdateSheets(object sender, EventArgs e)
        {
            var sheets = (List<SheetContainer>)dataGridViewSheets.DataSource;
            // Rejects the whole renumber if two rows share a NewNumber. With A101, A102, A101 the
            // third row shows the message and nothing is written. The comparison is exact string
            // equality, so A101 and a101 count as different.
            var numberList = new List<string>();
            foreach (var sheet in sheets)
            {
                if (numberList.Contains(sheet.NewNumber))
                {
                    System.Windows.Forms.MessageBox.Show("Duplicate sheet number" + sheet.NewNumber + "- Cancelling Renumbering");
                    return;
                }

                numberList.Add(sheet.NewNumber);
            }

            // Every row is handed over, including rows whose NewNumber still equals their Number.
            SheetUtil.UpdateSheet(sheets);

            this.Close();
        }

        private void UpdateButtonClick(object sender, EventArgs e)
        {
            UpdateDataGrid();
        }

        private void btnAutoRenumber_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewSheets.SelectedRows.Count < 2)
            {
                MessageBox.Show("You need to have at least TWO sheets selected on the dataview in order to autorenumber");
                return;
            }
            List<SheetContainer> selectedSheets = new List<SheetContainer>();
            // Walks Rows rather than SelectedRows, so selected sheets are gathered top to bottom
            // whatever order they were clicked in.
            foreach (DataGridViewRow row in dataGridViewSheets.Rows)
            {
                if (row.Selected)
                    selectedSheets.Add(this._sheets[dataGridViewSheets.Rows.IndexOf(row)]);
            }

            // The first selected sheet keeps its current number and each later one gets that
            // number plus 1, 2 and so on. Selecting rows numbered A101, B7 and C3 gives A101, A102
            // and A103. Unselected rows between them are not touched.
            var sheetNum = selectedSheets[0].Number;
            int inc = 1;
            foreach (var sheet in selectedSheets)
            {
                int end;
                if (selectedSheets.IndexOf(sheet) != 0)
                {
                    sheet.NewNumber = NumberUtil.IncremenNumber(sheetNum, inc, out end);
                    inc++;
                }
                else
                    sheet.NewNumber = sheet.Number;
            }
            this.dataGridViewSheets.Refresh();
            this.dataGridViewSheets.Update();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file is looked for beside the add-in assembly; any exception while
                // opening it is swallowed and nothing is shown.
                string helpFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\SheetRenumber.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.Topic, "SheetRenumber.htm");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Moves one selected sheet up a row, treating the previous row's NewNumber plus one as the
        /// number this sheet should take.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (dataGridViewSheets.SelectedRows.Count > 1)
            {
                MessageBox.Show("You can only move one sheet at a time using these buttons.");
                return;
            }

            if (dataGridViewSheets.SelectedRows.Count > 0 && _sheets.Count > 1)
            {
                var currentSheetIndex = dataGridViewSheets.Rows.IndexOf(dataGridViewSheets.SelectedRows[0]);
                if (currentSheetIndex != 0)
                {
                    var sheet = this._sheets[currentSheetIndex];
                    var lastSheet = this._sheets[currentSheetIndex - 1];

                    int oldSheetNum;
                    string nextSheetNumber = NumberUtil.IncremenNumber(lastSheet.NewNumber, 1, out oldSheetNum);
                    // Already consecutive, for example previous A101 and this A102: the two
                    // numbers and the two list entries are swapped, so this sheet becomes A101 one
                    // row higher and the other becomes A102.
                    if (sheet.NewNumber == nextSheetNumber)
                    {
                        string swap = sheet.NewNumber;
                        sheet.NewNumber = lastSheet.NewNumber;
                        lastSheet.NewNumber = swap;

                        var sheetToMove = this._sheets[currentSheetIndex];
                        _sheets.Remove(sheetToMove);
                        _sheets.Insert(currentSheetIndex - 1, sheetToMove);

                        dataGridViewSheets.DataSource = _sheets;

                        // The selection follows the moved sheet to its new row.
                        dataGridViewSheets.Rows[currentSheetIndex - 1].Selected = true;
                        dataGridViewSheets.Rows[currentSheetIndex].Selected = false;
                    }
                    else
                    {
                        // Not consecutive, for example previous A101 and this A105: the run after
                        // this row that continues from A105 (A106, A107) is each lowered by one,
                        // then this sheet takes A102 and keeps its row position.
                        var sheetNum = sheet.NewNumber;
                        oldSheetNum = this.ChangeSheetNums(currentSheetIndex, oldSheetNum, sheetNum);
                        sheet.NewNumber = nextSheetNumber;
                    }

                    this.dataGridViewSheets.Update();
                    this.dataGridViewSheets.Refresh();
                }
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewSheets.SelectedRows.Count > 1)
            {
                MessageBox.Show("You can only move one sheet at a time using these buttons.");
                return;
            }

            if (dataGridViewSheets.SelectedRows.Count > 0 && _sheets.Count > 1)
            {
                var currentSheetIndex = dataGridViewSheets.Rows.IndexOf(dataGridViewSheets.SelectedRows[0]);
                if (currentSheetIndex != this.dataGridViewSheets.Rows.Count - 1)
                {
                    var sheet = this._sheets[currentSheetIndex];
                    var nextSheet = this._sheets[currentSheetIndex + 1];
                    string nextsheetnumber;
                    string swap;
                    int oldSheetNum;
                    nextsheetnumber = NumberUtil.IncremenNumber(sheet.NewNumber, 1, out oldSheetNum);
                    // The next row already holds this number plus one, for example A101 then A102:
                    // numbers and list positions are swapped so the sheet moves down a row.
                    if (nextSheet.NewNumber == nextsheetnumber)
                    {
                        swap = sheet.NewNumber;
                        sheet.NewNumber = nextSheet.NewNumber;
                        nextSheet.NewNumber = swap;

                        var sheetToMove = this._sheets[currentSheetIndex];
                        _sheets.Remove(sheetToMove);
                        _sheets.Insert(currentSheetIndex + 1, sheetToMove);

                        dataGridViewSheets.DataSource = _sheets;

                        dataGridViewSheets.Rows[currentSheetIndex + 1].Selected = true;
                        dataGridViewSheets.Rows[currentSheetIndex].Selected = false;
                    }
                    else
                    {
                        // Otherwise the sheet takes the number just below the next row's, so A101
                        // before A105 becomes A104, and it stays in place.
                        sheet.NewNumber = NumberUtil.IncremenNumber(nextSheet.NewNumber, -1, out oldSheetNum);
                    }
                    this.dataGridViewSheets.Update();
                    this.dataGridViewSheets.Refresh();
                }
            }
        }

        /// <summary>
        /// Counts how many rows directly after rowNumber continue sheetNumber one step at a time,
        /// then lowers each of them by one. With A105 at rowNumber followed by A106, A107 and A110,
        /// the count is 2, so A106 and A107 become A105 and A106. Returns the integer part of the
        /// last number IncremenNumber produced.
        /// </summary>
        private int ChangeSheetNums(int rowNumber, int sheetNum, string sheetNumber)
        {
            int num;
            int start = rowNumber;
            int i = rowNumber;
            int count = 0;
            string oldSheetNumber;

            do
            {
                oldSheetNumber = NumberUtil.IncremenNumber(sheetNumber, 1, out sheetNum);
                // Stops at the end of the list or at the first row that breaks the consecutive
                // run.
                if (this._sheets.Count <= i + 1 || oldSheetNumber != this._sheets[i + 1].NewNumber)
                {
                    break;
                }

                i++;
                sheetNumber = oldSheetNumber;
                count++;
            } while (true);

            for (num = 0; num < count; num++)
            {
                this._sheets[start + 1 + num].NewNumber = NumberUtil.IncremenNumber(this._sheets[start + 1 + num].NewNumber, -1, out sheetNum);
            }

            return sheetNum;
        }

        /// <summary>
        /// Runs after a NewNumber edit. The first other sheet that already holds the typed value is
        /// raised by one, and the raise continues down the following rows while each one collides
        /// with the row before it.
        /// </summary>
        private void dataGridViewSheets_CellEndEdit(DataGridViewCellEventArgs e)
        {
            int i;
            SheetContainer currentSheet = this._sheets[e.RowIndex];

            bool foundmatch = false;

            // Check if the typed number already exists
            var sheetNumber = currentSheet.NewNumber;
            i = 0;
            foreach (SheetContainer sheet in this._sheets)
            {
                if (currentSheet != sheet && sheet.NewNumber == sheetNumber)
                {
                    foundmatch = true;
                    i = this._sheets.IndexOf(sheet);
                    break;
                }
            }


            // autorenumber if it does
            if (foundmatch)
            {
                // Typing A102 when the rows hold A102, A103, A105: the old A102 becomes A103,
                // which now equals the next row, so that row becomes A104; A105 differs, so the
                // loop stops.
                int tempint = 0;
                while (true)
                {
                    var nextSheet = this._sheets[i];
                    nextSheet.NewNumber = NumberUtil.IncremenNumber(nextSheet.NewNumber, 1,out tempint);
                    if (this._sheets.Count <= i + 1 || this._sheets[i + 1].NewNumber != nextSheet.NewNumber)
                    {
                        break;
                    }
                    i++;
                }
            }
            // Rows are reordered by NewNumber as plain strings, so A10 sorts before A9, and this
            // replaces the Order-based row order set by UpdateDataGrid.
            this._sheets.Sort((x, y) => x.NewNumber.CompareTo(y.NewNumber));
            this.dataGridViewSheets.Update();
            this.dataGridViewSheets.Refresh();
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Code generated by the Visual Studio Designer

        /// <summary>
        /// The grid shows Number read-only and NewNumber as the editable "New Number" column, with
        /// Order and two Name columns hidden. CellEndEdit goes to dataGridViewSheets_CellEndEdit
        /// and the Renumber button goes to UpdateSheets.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSheetRenumber));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnAutoRenumber = new System.Windows.Forms.Button();
            this.dataGridViewSheets = new System.Windows.Forms.DataGridView();
            this.dataSheetNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataSheetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataColumnOrder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataNewSheetNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.accSheetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRenumber = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSheets)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox5.Controls.Add(this.btnAutoRenumber);
            this.groupBox5.Controls.Add(this.dataGridViewSheets);
            this.groupBox5.Location = new System.Drawing.Point(12, 12);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(400, 271);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "sheets";
            // 
            // btnAutoRenumber
            // 
            this.btnAutoRenumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoRenumber.Location = new System.Drawing.Point(8, 238);
            this.btnAutoRenumber.Name = "btnAutoRenumber";
            this.btnAutoRenumber.Size = new System.Drawing.Size(386, 23);
            this.btnAutoRenumber.TabIndex = 34;
            this.btnAutoRenumber.Text = "autorenumber";
            this.btnAutoRenumber.UseVisualStyleBackColor = true;
            this.btnAutoRenumber.Click += new System.EventHandler(this.btnAutoRenumber_Click);
            // 
            // dataGridViewSheets
            // 
            this.dataGridViewSheets.AllowUserToAddRows = false;
            this.dataGridViewSheets.AllowUserToDeleteRows = false;
            this.dataGridViewSheets.AllowUserToResizeRows = false;
            this.dataGridViewSheets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewSheets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSheets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataSheetNumber,
            this.dataSheetName,
            this.dataColumnOrder,
            this.dataNewSheetNum,
            this.accSheetName});
            this.dataGridViewSheets.Location = new System.Drawing.Point(8, 19);
            this.dataGridViewSheets.Name = "dataGridViewSheets";
            this.dataGridViewSheets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSheets.Size = new System.Drawing.Size(386, 213);
            this.dataGridViewSheets.TabIndex = 25;
            this.dataGridViewSheets.CellEndEdit += new DataGridViewCellEventHandler((sender, e) => dataGridViewSheets_CellEndEdit(e));
            // 
            // dataSheetNumber
            // 
            this.dataSheetNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataSheetNumber.DataPropertyName = "Number";
            this.dataSheetNumber.HeaderText = "Sheet Number";
            this.dataSheetNumber.Name = "dataSheetNumber";
            this.dataSheetNumber.ReadOnly = true;
            // 
            // dataSheetName
            // 
            this.dataSheetName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataSheetName.DataPropertyName = "NewNumber";
            this.dataSheetName.HeaderText = "New Number";
            this.dataSheetName.Name = "dataNewSheetName";
            this.dataSheetName.Width = 94;
            // 
            // dataColumnOrder
            // 
            this.dataColumnOrder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataColumnOrder.DataPropertyName = "Order";
            this.dataColumnOrder.HeaderText = "Order";
            this.dataColumnOrder.Name = "dataColumnOrder";
            this.dataColumnOrder.Visible = false;
            // 
            // dataNewSheetNum
            // 
            this.dataNewSheetNum.DataPropertyName = "Name";
            this.dataNewSheetNum.HeaderText = "Sheet Name";
            this.dataNewSheetNum.Name = "dataNewSheetNum";
            this.dataNewSheetNum.ReadOnly = true;
            this.dataNewSheetNum.Visible = false;
            // 
            // accSheetName
            // 
            this.accSheetName.DataPropertyName = "Name";
            this.accSheetName.HeaderText = "Name";
            this.accSheetName.Name = "Name";
            this.accSheetName.Visible = false;
            // 
            // btnRenumber
            // 
            this.btnRenumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRenumber.Location = new System.Drawing.Point(337, 289);
            this.btnRenumber.Name = "btnRenumber";
            this.btnRenumber.Size = new System.Drawing.Size(75, 23);
            this.btnRenumber.TabIndex = 2;
            this.btnRenumber.Text = "Renumber";
            this.btnRenumber.UseVisualStyleBackColor = true;
            this.btnRenumber.Click += new System.EventHandler(this.UpdateSheets);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(256, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(175, 289);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 9;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // FormSheetRenumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 332);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRenumber);
            this.Controls.Add(this.groupBox5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(438, 360);
            this.Name = "FormSheetRenumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sheet Renumber";
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSheets)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region Private Methods

        #endregion
    }
}
