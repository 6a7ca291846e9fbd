/*
 * Lets the user load two shared parameter files, one as destination and one as source, into
 * separate grids, tick parameters from either grid, and write the ticked ones into a new file.
 * Both grids read from the one SharedParametersService, which holds only the most recently loaded
 * file, so each import runs LoadFile, then FillTables, then FillGroupComboBox in that order.
 * Ticking an Add box raises CellValueChanged, which EndEdit on mouse up makes happen at once, and
 * AddOrRemoveRow copies the tick into the destination parameter list. Merge empties the chosen
 * export file, loads it into the service and creates a group and a definition for every listed
 * row.
 */
using Autodesk.Revit.DB;
using FamilyProcessor.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace FamilyProcessor.Forms.SharedParameterFile
{
    public class MergeSharedParameterForm : View
    {
        /// <summary>
        /// Shared by both import paths and by Merge. It points at whichever file loaded last, so
        /// any groups or parameters read from it come from that file only.
        /// </summary>
        private SharedParametersService sharedParameterService;

        private IContainer components;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private Button btnImport;

        private TextBox tbxImport;

        private Button btnExport;

        private TextBox tbxExport;

        private DataGridView dgDestination;

        private DataGridView dgSource;

        private OpenFileDialog ofdSharedParameter;

        private Label label1;

        private ComboBox cbxDestinationGroups;

        private Label label2;

        private ComboBox cbxSourceGroups;

        private GroupBox gbxDestinationParameterList;

        /// <summary>
        /// Collects the ticked rows from both grids as copied values (name, type, group). Merge
        /// reads them by cell index 0, 1 and 2.
        /// </summary>
        private DataGridView dgDestinationParameterList;

        private DataGridViewTextBoxColumn name4;

        private DataGridViewTextBoxColumn parameterType4;

        private DataGridViewTextBoxColumn groupName4;

        private Button btnImportButton;

        /// <summary>
        /// Holds the destination file path. The source import compares against it so the same file
        /// cannot be picked for both sides.
        /// </summary>
        private TextBox textBox1;

        private SaveFileDialog ofdSharedParameterNew;

        private Button btnMerge;

        private Button btnSourceClear;

        private DataGridViewTextBoxColumn name5;

        private DataGridViewTextBoxColumn parameterType5;

        private DataGridViewTextBoxColumn groupName5;

        private DataGridViewCheckBoxColumn addColumn5;

        private DataGridViewTextBoxColumn name20;

        private DataGridViewTextBoxColumn parameterType20;

        private DataGridViewTextBoxColumn groupName20;

        private DataGridViewCheckBoxColumn addColumn20;

        private Button btnClearSource;

        private Button btnDestinationClear;

        private Button btnImportDestination;

        /// <summary>
        /// AddExtension together with DefaultExt makes the save dialog append .txt when the user
        /// types a name without an extension.
        /// </summary>
        public MergeSharedParameterForm(SharedParametersService service)
        {
            InitializeComponent();
            sharedParameterService = service;
            ofdSharedParameterNew.AddExtension = true;
            ofdSharedParameterNew.DefaultExt = "txt";
            ofdSharedParameterNew.Filter = "Shared Parameter File |*.txt";
        }

        /// <summary>
        /// Reads the groups from the service's current file, so it must run after LoadFile. "All
        /// fields" is placed at index 0, and the filter handlers treat that exact text as no
        /// filter. Binding the list can raise SelectedIndexChanged, which filters the grid, so the
        /// grid must already be bound by FillTables.
        /// </summary>
        private void FillGroupComboBox(ComboBox comboBox)
        {
            List<string> list = sharedParameterService.GetGroups().Select((DefinitionGroup e) => e.Name).ToList();
            list.Insert(0, "All fields");
            comboBox.DataSource = list;
        }

        private void btnImportButton_Click(object sender, EventArgs e)
        {
            if (ofdSharedParameter.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // This is an exact string comparison against the destination path in textBox1.
            if (ofdSharedParameter.FileName == textBox1.Text)
            {
                MessageBox.Show("The files must be different");
                return;
            }
            tbxImport.Text = ofdSharedParameter.FileName;
            // On a failed load the new path stays in tbxImport, but the grid and the combo keep
            // their previous contents.
            if (!LoadFile(ofdSharedParameter.FileName)) return;
            FillTables(dgSource);
            FillGroupComboBox(cbxSourceGroups);
        }

        /// <summary>
        /// Builds a fresh DataTable from the service's current file on every call and replaces the
        /// grid's previous binding. The column names match the designer columns' DataPropertyName,
        /// and every Add cell starts false. Each definition is cast to ExternalDefinition to read
        /// its OwnerGroup name.
        /// </summary>
        private void FillTables(DataGridView gridView)
        {
            List<Definition> sharedParameters = sharedParameterService.GetSharedParameters();
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn("Name"));
            dataTable.Columns.Add(new DataColumn("ParameterType"));
            dataTable.Columns.Add(new DataColumn("GroupName"));
            dataTable.Columns.Add(new DataColumn("Add"));
            foreach (Definition item in sharedParameters)
            {
                dataTable.Rows.Add(item.Name, item.ParameterType, (item as ExternalDefinition).OwnerGroup.Name, false);
            }
            gridView.DataSource = dataTable;
        }

        private void cbxDestinationGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            string arg = cbxDestinationGroups.SelectedValue.ToString();
            // Example: a group named Door's becomes the filter GroupName = 'Door''s', because a
            // single quote is doubled inside a RowFilter string literal.
            if (!(arg == "All fields"))
            {
                (dgDestination.DataSource as DataTable).DefaultView.RowFilter = $"{"GroupName"} = '{arg.Replace("'", "''")}'";
                return;
            }


            (dgDestination.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
        }

        private void cbxSourceGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same filter logic as the destination combo, applied to the source grid's DataTable
            // view.
            string arg = cbxSourceGroups.SelectedValue.ToString();
            if (!(arg == "All fields"))
            {
                (dgSource.DataSource as DataTable).DefaultView.RowFilter = $"{"GroupName"} = '{arg.Replace("'", "''")}'";
                return;
            }


            (dgSource.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
        }

        /// <summary>
        /// Column 3 is the Add checkbox. A checkbox edit is not committed until the cell is left,
        /// so EndEdit on mouse up commits it immediately and lets CellValueChanged run on the click
        /// itself.
        /// </summary>
        private void DgSource_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex != -1)
            {
                dgSource.EndEdit();
            }
        }

        /// <summary>
        /// RowIndex -1 is the header row and is skipped. A DBNull cell counts as unchecked.
        /// </summary>
        private void DgSource_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex != -1)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell = dgSource[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                bool controlValue = Convert.ToBoolean(dataGridViewCheckBoxCell.Value is DBNull ? false : dataGridViewCheckBoxCell.Value);
                DataGridViewCellCollection cells = dgSource.Rows[e.RowIndex].Cells;
                AddOrRemoveRow(controlValue, cells);
            }
        }

        /// <summary>
        /// Mirrors the source handler for the destination grid. Both grids feed the same parameter
        /// list.
        /// </summary>
        private void DgDestination_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex != -1)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell = dgDestination[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;
                bool controlValue = Convert.ToBoolean(dataGridViewCheckBoxCell.Value is DBNull ? false : dataGridViewCheckBoxCell.Value);
                DataGridViewCellCollection cells = dgDestination.Rows[e.RowIndex].Cells;
                AddOrRemoveRow(controlValue, cells);
            }
        }

        private void DgDestination_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 3 && e.RowIndex != -1)
            {
                dgDestination.EndEdit();
            }
        }

        /// <summary>
        /// When checked, this appends copies of the name, type and group values. When unchecked, it
        /// removes only the first list row whose name text matches. So if the same name is ticked
        /// in both grids, unticking either one drops the earlier-added row.
        /// </summary>
        private void AddOrRemoveRow(bool controlValue, DataGridViewCellCollection cells)
        {
            if (controlValue)
            {
                dgDestinationParameterList.Rows.Add(cells[0].Value, cells[1].Value, cells[2].Value);
                return;
            }
            
            
            for (int i = 0; i < dgDestinationParameterList.RowCount; i++)
            {
                if (dgDestinationParameterList.Rows[i].Cells[0].Value.ToString() == cells[0].Value.ToString())
                {
                    dgDestinationParameterList.Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Only records the chosen path. Nothing is written until Merge runs.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (ofdSharedParameterNew.ShowDialog() == DialogResult.OK)
            {
                tbxExport.Text = ofdSharedParameterNew.FileName;
            }
        }

        private bool LoadFile(string filePath)
        {
            // The previous path is kept so that a file that fails to load leaves the service on
            // the last good file; false tells the caller to stop there.
            string text = sharedParameterService.GetFilename();
            try
            {
                sharedParameterService.SetFilePath(filePath);
                sharedParameterService.LoadFile();
                return true;
            }
            catch (Exception)
            {
                sharedParameterService.SetFilePath(text);
                TaskDialog.Show("Fail", "The file is in an incorrect format");
                return false;
            }
        }

        private void btnMerge_Click(object sender, EventArgs e)
        {
            try
            {
                string path = tbxExport.Text;
                // File.Create truncates an existing file at this path to zero length, so any
                // earlier content there is lost. If no export path was chosen, the empty text
                // makes File.Create throw, which ends in the catch below.
                File.Create(path).Close();
                // If the empty file fails to load, LoadFile restores the previous path and nothing
                // is written.
                if (!LoadFile(path)) return;
                foreach (DataGridViewRow item in dgDestinationParameterList.Rows)
                {
                    string groupName = item.Cells[2].Value.ToString();
                    // Groups are looked up by name in the newly loaded file and created on first
                    // need, so rows that share a group reuse one group.
                    DefinitionGroup definitionGroup = sharedParameterService.GetGroup(groupName);
                    if (definitionGroup == null)
                    {
                        definitionGroup = sharedParameterService.CreateGroup(groupName);
                    }
                    string name = item.Cells[0].Value.ToString();
                    // Enum.Parse turns the text in the ParameterType column back into the enum
                    // value. Text that names no member throws and ends the loop in the catch,
                    // after earlier rows have already gone to CreateDefinition.
                    ParameterType parameterType = (ParameterType)Enum.Parse(typeof(ParameterType), item.Cells[1].Value.ToString());
                    sharedParameterService.CreateDefinition(name, parameterType, definitionGroup);
                }
                TaskDialog.Show("Success", "The parameters have been added successfully");
            }
            catch (Exception)
            {
                TaskDialog.Show("Fail", "The program crashed, the ‘Import file’ could be incorrect");
            }
        }

        /// <summary>
        /// Wired to the destination Select All button. Only rows present in Rows are touched, which
        /// under an active group filter means just the visible ones. Each cell set to true raises
        /// CellValueChanged and adds that row to the list. Cells that are already checked are left
        /// alone, so no row is added twice.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgDestination.Rows)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell2 = (DataGridViewCheckBoxCell)row.Cells["addColumn20"];
                bool flag = Convert.ToBoolean((dataGridViewCheckBoxCell2.Value is DBNull) ? false : dataGridViewCheckBoxCell2.Value);
                if (!flag)
                {
                    dataGridViewCheckBoxCell2.Value = true;
                }
            }
        }

        /// <summary>
        /// Unticks every checked source row and is wired to the source UnSelect All button. Each
        /// cleared cell removes its row from the list through CellValueChanged.
        /// </summary>
        private void btnSourceClear_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgSource.Rows)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell2 = (DataGridViewCheckBoxCell)row.Cells["addColumn5"];
                bool flag = Convert.ToBoolean((dataGridViewCheckBoxCell2.Value is DBNull) ? false : dataGridViewCheckBoxCell2.Value);
                if (flag)
                {
                    dataGridViewCheckBoxCell2.Value = false;
                }
            }
        }

        /// <summary>
        /// Unticks destination rows and is wired to the destination UnSelect All button.
        /// </summary>
        private void btnListClear_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgDestination.Rows)
            {
                DataGridViewCheckBoxCell dataGridViewCheckBoxCell2 = (DataGridViewCheckBoxCell)row.Cells["addColumn20"];
                bool flag = Convert.ToBoolean((dataGridViewCheckBoxCell2.Value is DBNull) ? false : dataGridViewCheckBoxCell2.Value);
                if (flag)
                {
                    dataGridViewCheckBoxCell2.Value = false;
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds three stacked group boxes: the destination file at the top, the source file in
        /// the middle, and the parameter list with export and merge at the bottom. The source
        /// Select All and the destination Import file buttons use inline delegates here. The
        /// destination import mirrors btnImportButton_Click with the two path boxes swapped. Cell
        /// handlers are attached in Load.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            ofdSharedParameter = new OpenFileDialog();
            ofdSharedParameterNew = new SaveFileDialog();
            gbxDestinationParameterList = new GroupBox();
            btnMerge = new Button();
            btnExport = new Button();
            tbxExport = new TextBox();
            dgDestinationParameterList = new DataGridView();
            name4 = new DataGridViewTextBoxColumn();
            parameterType4 = new DataGridViewTextBoxColumn();
            groupName4 = new DataGridViewTextBoxColumn();
            groupBox2 = new GroupBox();
            btnClearSource = new Button();
            btnSourceClear = new Button();
            label2 = new Label();
            cbxSourceGroups = new ComboBox();
            dgSource = new DataGridView();
            name5 = new DataGridViewTextBoxColumn();
            parameterType5 = new DataGridViewTextBoxColumn();
            groupName5 = new DataGridViewTextBoxColumn();
            addColumn5 = new DataGridViewCheckBoxColumn();
            btnImport = new Button();
            tbxImport = new TextBox();
            groupBox1 = new GroupBox();
            btnImportButton = new Button();
            btnDestinationClear = new Button();
            label1 = new Label();
            cbxDestinationGroups = new ComboBox();
            dgDestination = new DataGridView();
            name20 = new DataGridViewTextBoxColumn();
            parameterType20 = new DataGridViewTextBoxColumn();
            groupName20 = new DataGridViewTextBoxColumn();
            addColumn20 = new DataGridViewCheckBoxColumn();
            btnImportDestination = new Button();
            textBox1 = new TextBox();
            gbxDestinationParameterList.SuspendLayout();
            ((ISupportInitialize)dgDestinationParameterList).BeginInit();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)dgSource).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgDestination).BeginInit();
            SuspendLayout();
            ofdSharedParameter.FileName = "openFileDialog1";
            gbxDestinationParameterList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbxDestinationParameterList.Controls.Add(btnMerge);
            gbxDestinationParameterList.Controls.Add(btnExport);
            gbxDestinationParameterList.Controls.Add(tbxExport);
            gbxDestinationParameterList.Controls.Add(dgDestinationParameterList);
            gbxDestinationParameterList.Location = new Point(11, 326);
            gbxDestinationParameterList.Name = "gbxDestinationParameterList";
            gbxDestinationParameterList.Size = new Size(783, 156);
            gbxDestinationParameterList.TabIndex = 2;
            gbxDestinationParameterList.TabStop = false;
            gbxDestinationParameterList.Text = "Destination parameter list";
            btnMerge.Location = new Point(462, 19);
            btnMerge.Name = "btnClearDestination";
            btnMerge.Size = new Size(111, 23);
            btnMerge.TabIndex = 8;
            btnMerge.Text = "Merge";
            btnMerge.UseVisualStyleBackColor = true;
            btnMerge.Click += btnMerge_Click;
            btnExport.Location = new Point(339, 19);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(117, 23);
            btnExport.TabIndex = 7;
            btnExport.Text = "Export shared file";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += btnExport_Click;
            tbxExport.Location = new Point(6, 19);
            tbxExport.Name = "tbxExport";
            tbxExport.ReadOnly = true;
            tbxExport.Size = new Size(327, 20);
            tbxExport.TabIndex = 6;
            dgDestinationParameterList.AllowUserToAddRows = false;
            dgDestinationParameterList.AllowUserToDeleteRows = false;
            dgDestinationParameterList.AllowUserToResizeRows = false;
            dataGridViewCellStyle.BackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle.SelectionForeColor = Color.Black;
            dgDestinationParameterList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
            dgDestinationParameterList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgDestinationParameterList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(68, 114, 196);
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgDestinationParameterList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgDestinationParameterList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgDestinationParameterList.Columns.AddRange(name4, parameterType4, groupName4);
            dgDestinationParameterList.EnableHeadersVisualStyles = false;
            dgDestinationParameterList.Location = new Point(6, 45);
            dgDestinationParameterList.Name = "dgDestinationParameterList";
            dgDestinationParameterList.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dgDestinationParameterList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            dgDestinationParameterList.RowTemplate.Height = 24;
            dgDestinationParameterList.Size = new Size(597, 100);
            dgDestinationParameterList.TabIndex = 5;
            name4.DataPropertyName = "Name";
            name4.HeaderText = "Name";
            name4.Name = "name4";
            name4.ReadOnly = true;
            parameterType4.DataPropertyName = "ParameterType";
            parameterType4.HeaderText = "ParameterType";
            parameterType4.Name = "parameterType4";
            parameterType4.ReadOnly = true;
            groupName4.DataPropertyName = "GroupName";
            groupName4.HeaderText = "GroupName";
            groupName4.Name = "groupName4";
            groupName4.ReadOnly = true;
            groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox2.Controls.Add(btnClearSource);
            groupBox2.Controls.Add(btnSourceClear);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(cbxSourceGroups);
            groupBox2.Controls.Add(dgSource);
            groupBox2.Controls.Add(btnImport);
            groupBox2.Controls.Add(tbxImport);
            groupBox2.Location = new Point(11, 164);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(783, 156);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Source File";
            btnClearSource.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnClearSource.Location = new Point(618, 98);
            btnClearSource.Name = "btnClearSource";
            btnClearSource.Size = new Size(153, 23);
            btnClearSource.TabIndex = 7;
            btnClearSource.Text = "UnSelect All";
            btnClearSource.UseVisualStyleBackColor = true;
            btnClearSource.Click += btnSourceClear_Click;
            btnSourceClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSourceClear.Location = new Point(618, 69);
            btnSourceClear.Name = "btnSourceClear";
            btnSourceClear.Size = new Size(153, 23);
            btnSourceClear.TabIndex = 6;
            btnSourceClear.Text = "Select All";
            btnSourceClear.UseVisualStyleBackColor = true;
            btnSourceClear.Click += delegate
            {
                foreach (DataGridViewRow row in dgSource.Rows)
                {
                    DataGridViewCheckBoxCell dataGridViewCheckBoxCell = (DataGridViewCheckBoxCell)row.Cells["addColumn5"];
                    bool flag = Convert.ToBoolean((dataGridViewCheckBoxCell.Value is DBNull) ? false : dataGridViewCheckBoxCell.Value);
                    if (!flag)
                    {
                        dataGridViewCheckBoxCell.Value = true;
                    }
                }
            };
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new Point(615, 24);
            label2.Name = "label2";
            label2.Size = new Size(76, 13);
            label2.TabIndex = 6;
            label2.Text = "Filter By Group";
            cbxSourceGroups.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxSourceGroups.FormattingEnabled = true;
            cbxSourceGroups.Location = new Point(618, 42);
            cbxSourceGroups.Name = "cbxSourceGroups";
            cbxSourceGroups.Size = new Size(153, 21);
            cbxSourceGroups.TabIndex = 5;
            cbxSourceGroups.SelectedIndexChanged += cbxSourceGroups_SelectedIndexChanged;
            dgSource.AllowUserToAddRows = false;
            dgSource.AllowUserToDeleteRows = false;
            dgSource.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle5.ForeColor = Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            dgSource.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            dgSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgSource.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(68, 114, 196);
            dataGridViewCellStyle6.ForeColor = Color.White;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            dgSource.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            dgSource.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgSource.Columns.AddRange(name5, parameterType5, groupName5, addColumn5);
            dgSource.EnableHeadersVisualStyles = false;
            dgSource.Location = new Point(6, 46);
            dgSource.Name = "dgSource";
            dgSource.RowHeadersVisible = false;
            dataGridViewCellStyle7.BackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle7.ForeColor = Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle7.SelectionForeColor = Color.Black;
            dgSource.RowsDefaultCellStyle = dataGridViewCellStyle7;
            dgSource.RowTemplate.Height = 24;
            dgSource.Size = new Size(597, 100);
            dgSource.TabIndex = 4;
            name5.DataPropertyName = "Name";
            name5.HeaderText = "Name";
            name5.Name = "name5";
            name5.ReadOnly = true;
            parameterType5.DataPropertyName = "ParameterType";
            parameterType5.HeaderText = "ParameterType";
            parameterType5.Name = "parameterType5";
            parameterType5.ReadOnly = true;
            groupName5.DataPropertyName = "GroupName";
            groupName5.HeaderText = "GroupName";
            groupName5.Name = "groupName5";
            groupName5.ReadOnly = true;
            addColumn5.DataPropertyName = "Add";
            addColumn5.HeaderText = "Add";
            addColumn5.Name = "addColumn5";
            btnImport.Location = new Point(339, 17);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(73, 23);
            btnImport.TabIndex = 3;
            btnImport.Text = "Import file";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImportButton_Click;
            tbxImport.Location = new Point(6, 19);
            tbxImport.Name = "tbxImport";
            tbxImport.ReadOnly = true;
            tbxImport.Size = new Size(327, 20);
            tbxImport.TabIndex = 2;
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(btnImportButton);
            groupBox1.Controls.Add(btnDestinationClear);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(cbxDestinationGroups);
            groupBox1.Controls.Add(dgDestination);
            groupBox1.Controls.Add(btnImportDestination);
            groupBox1.Controls.Add(textBox1);
            groupBox1.Location = new Point(11, 2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(783, 156);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Destination File";
            btnImportButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnImportButton.Location = new Point(618, 92);
            btnImportButton.Name = "btnImportButton";
            btnImportButton.Size = new Size(153, 23);
            btnImportButton.TabIndex = 6;
            btnImportButton.Text = "UnSelect All";
            btnImportButton.UseVisualStyleBackColor = true;
            btnImportButton.Click += btnListClear_Click;
            btnDestinationClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDestinationClear.Location = new Point(618, 63);
            btnDestinationClear.Name = "btnSourceSelect2";
            btnDestinationClear.Size = new Size(153, 23);
            btnDestinationClear.TabIndex = 5;
            btnDestinationClear.Text = "Select All";
            btnDestinationClear.UseVisualStyleBackColor = true;
            btnDestinationClear.Click += btnSelectAll_Click;
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(615, 18);
            label1.Name = "label1";
            label1.Size = new Size(76, 13);
            label1.TabIndex = 4;
            label1.Text = "Filter By Group";
            cbxDestinationGroups.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxDestinationGroups.FormattingEnabled = true;
            cbxDestinationGroups.Location = new Point(618, 36);
            cbxDestinationGroups.Name = "cbxDestinationGroups";
            cbxDestinationGroups.Size = new Size(153, 21);
            cbxDestinationGroups.TabIndex = 3;
            cbxDestinationGroups.SelectedIndexChanged += cbxDestinationGroups_SelectedIndexChanged;
            dgDestination.AllowUserToAddRows = false;
            dgDestination.AllowUserToDeleteRows = false;
            dgDestination.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle8.ForeColor = Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = Color.FromArgb(180, 198, 231);
            dataGridViewCellStyle8.SelectionForeColor = Color.Black;
            dgDestination.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            dgDestination.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dgDestination.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = Color.FromArgb(68, 114, 196);
            dataGridViewCellStyle9.ForeColor = Color.White;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            dgDestination.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            dgDestination.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgDestination.Columns.AddRange(name20, parameterType20, groupName20, addColumn20);
            dgDestination.EnableHeadersVisualStyles = false;
            dgDestination.Location = new Point(6, 46);
            dgDestination.Name = "dgDestination";
            dgDestination.RowHeadersVisible = false;
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            dataGridViewCellStyle10.BackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle10.ForeColor = Color.Black;
            dataGridViewCellStyle10.SelectionBackColor = Color.FromArgb(217, 225, 242);
            dataGridViewCellStyle10.SelectionForeColor = Color.Black;
            dgDestination.RowsDefaultCellStyle = dataGridViewCellStyle10;
            dgDestination.RowTemplate.Height = 24;
            dgDestination.Size = new Size(597, 100);
            dgDestination.TabIndex = 2;
            name20.DataPropertyName = "Name";
            name20.HeaderText = "Name";
            name20.Name = "name20";
            name20.ReadOnly = true;
            parameterType20.DataPropertyName = "ParameterType";
            parameterType20.HeaderText = "ParameterType";
            parameterType20.Name = "ParameterType";
            parameterType20.ReadOnly = true;
            groupName20.DataPropertyName = "GroupName";
            groupName20.HeaderText = "GroupName";
            groupName20.Name = "GroupName";
            groupName20.ReadOnly = true;
            addColumn20.DataPropertyName = "Add";
            addColumn20.HeaderText = "Add";
            addColumn20.Name = "addColumn20";
            btnImportDestination.Location = new Point(339, 18);
            btnImportDestination.Name = "btnImportDestination";
            btnImportDestination.Size = new Size(73, 23);
            btnImportDestination.TabIndex = 1;
            btnImportDestination.Text = "Import file";
            btnImportDestination.UseVisualStyleBackColor = true;
            btnImportDestination.Click += delegate
            {
                if (ofdSharedParameter.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (ofdSharedParameter.FileName == tbxImport.Text)
                {
                    MessageBox.Show("The files must be different");
                    return;
                }
                textBox1.Text = ofdSharedParameter.FileName;
                if (!LoadFile(ofdSharedParameter.FileName)) return;
                FillTables(dgDestination);
                FillGroupComboBox(cbxDestinationGroups);
            };
            textBox1.Location = new Point(6, 20);
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new Size(327, 20);
            textBox1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(gbxDestinationParameterList);
            base.Controls.Add(groupBox2);
            base.Controls.Add(groupBox1);
            base.Name = "MergeSharedParameterForm";
            base.Size = new Size(805, 490);
            Load += delegate
            {
                dgSource.CellValueChanged += DgSource_CellValueChanged;
                dgDestination.CellValueChanged += DgDestination_CellValueChanged;
                dgSource.CellMouseUp += DgSource_CellMouseUp;
                dgDestination.CellMouseUp += DgDestination_CellMouseUp;
            };
            gbxDestinationParameterList.ResumeLayout(false);
            gbxDestinationParameterList.PerformLayout();
            ((ISupportInitialize)dgDestinationParameterList).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)dgSource).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)dgDestination).EndInit();
            ResumeLayout(false);
        }
    }
}
