/*
 * Lets the user build a queue of parameter deletions for the active Revit document. Rows in
 * DataGrid_Parameters are moved into ListBox_ParametersToDelete as DeleteParameterCommand objects
 * and can be moved back again. The list box is bound to the same List<DeleteParameterCommand> the
 * caller passes in, and every handler edits that list in place and then rebinds it, so the
 * caller's list and GetDeleteCommands both reflect the queue. The checkbox merges shared
 * definitions from the service into the grid and hides them again, and free text can queue a
 * custom label entry. Save only raises the base View's save action; no command is run here.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Services;
using FamilyProcessor.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FamilyProcessor.Forms.ParameterManager
{
    /// <summary>
    /// UI Class to mass delete parameters from a family
    /// </summary>
    public class DeleteParametersForm : View
    {
        /// <summary>
        /// Supplies the full set of shared definitions for the checkbox filter, and single
        /// definitions looked up by name when a shared row is queued.
        /// </summary>
        private SharedParametersService _sharedParametersService;
        #region Constructor

        /// <summary>
        /// Basic constructor
        /// </summary>
        public DeleteParametersForm(List<Definition> parametersInFile, SharedParametersService service, ref List<DeleteParameterCommand> deleteCommands)
        {
            // Must run first, because every line after it touches controls that
            // InitializeComponent creates.
            InitializeComponent();
            //initialize class
            _sharedParametersService = service;
            //initialize parameter datagrid
            DataGridUtils.InitParameterTabDataGrid(DataGrid_Parameters, parametersInFile);
            //initialize listbox with new parameters
            ListBox_ParametersToDelete.DataSource = deleteCommands;
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// With FullRowSelect this marks every visible row, which Button_DeleteSelected then
        /// queues.
        /// </summary>
        private void ButtonClick_SelectAllParameters(object sender, EventArgs e)
        {
            DataGrid_Parameters.SelectAll();
        }

        private void ButtonClick_DeselectAllParameters(object sender, EventArgs e)
        {
            DataGrid_Parameters.ClearSelection();
        }

        private void ButtonClick_DeleteSelectedParameters(object sender, EventArgs e)
        {
            var deleteParameterCommands = ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
            //get a reference to the selected rows and queue each parameter for deletion
            var selectedRows = DataGrid_Parameters.Rows.GetRowCount(DataGridViewElementStates.Selected);
            try
            {
                if (selectedRows > 0)
                {//get the definition from the shared parameter file and delete it
                    // The loop runs once per selected row but always reads SelectedRows[0],
                    // because each pass removes that row and the next selected row moves to index
                    // 0; with 3 rows selected, three passes each consume the first remaining one.
                    // Cells[3] is the hidden isShared column and Cells[0] is the Name column.
                    for (int i = 0; i < selectedRows; i++)
                    {
                        //if the parameter is a project parameter
                        if (!Convert.ToBoolean(DataGrid_Parameters.SelectedRows[0].Cells[3].Value.ToString()))
                        {
                            // A project parameter is queued from the grid row itself, with false
                            // marking it as not shared.
                            deleteParameterCommands.Add(
                                new DeleteParameterCommand(
                                    DataGrid_Parameters.SelectedRows[0],
                                    ProcessorCommand.Application.ActiveUIDocument.Document,
                                    false));
                        }
                        else
                        {//if the parameter is a shared parameter
                            // A shared parameter is queued from the definition the service returns
                            // for the name in the row, with true marking it as shared.
                            deleteParameterCommands.Add(
                                new DeleteParameterCommand(
                                    _sharedParametersService.GetSharedParameter(DataGrid_Parameters.SelectedRows[0].Cells[0].Value.ToString()),
                                    ProcessorCommand.Application.ActiveUIDocument.Document,
                                    true));
                        }
                        //remove parameter from "File" datagrid
                        DataGrid_Parameters.Rows.RemoveAt(DataGrid_Parameters.SelectedRows[0].Index);
                    }
                }
                //refresh the listboxes
                ListBox_ParametersToDelete.DataSource = null;
                // Setting DataSource to null and then back to the same list is what makes the
                // ListBox redraw, since it does not notice changes made to a List<T>.
                ListBox_ParametersToDelete.DataSource = deleteParameterCommands;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(Constants.Settings.Error, ex.Message);
            }
        }

        /// <summary>
        /// Runs on every keystroke in TextBox_NameFilter and needs the grid to be bound to a
        /// DataTable. The text goes through ChangeParametersForm.EscapeLikeValue before it is
        /// placed in the filter format string.
        /// </summary>
        private void Click_NameFilter(object sender, EventArgs e)
        {
            (DataGrid_Parameters.DataSource as System.Data.DataTable).DefaultView.RowFilter = string.Format(
                Constants.Settings.ParameterDataGridNameFilter, ChangeParametersForm.EscapeLikeValue(TextBox_NameFilter.Text));
        }

        /// <summary>
        /// Wired to the "Add these Parameters" button. It empties the whole queue, putting back
        /// into the grid only commands that carry a Parameter; all other entries are dropped.
        /// </summary>
        private void ButtonClick_ShowAllParameters(object sender, EventArgs e)
        {
            try
            {
                var selectedParameters = ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
                DataGridUtils.AddToDataGrid(
                    DataGrid_Parameters,
                    selectedParameters.Where(command => command.Parameter != null).ToList());
                selectedParameters.Clear();
                //refresh the listboxes
                ListBox_ParametersToDelete.DataSource = null;
                ListBox_ParametersToDelete.DataSource = selectedParameters;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(Constants.Settings.Error, ex.Message);
            }
        }

        /// <summary>
        /// Show all parameters in the current series definitions file
        /// </summary>
        private void Click_FilterToSharedParameters(object sender, EventArgs e)
        {
            // Runs on CheckedChanged, so it also fires when code sets Checked, not just on a user
            // click.
            if (CheckBox_FilterToSharedParameters.Checked)
                FilterToSharedParameters(DataGrid_Parameters, CheckBox_FilterToSharedParameters);
            else
                HideSharedParameters(DataGrid_Parameters);
        }

        /// <summary>
        /// Adds shared parameters within the form UI
        /// </summary>
        private void FilterToSharedParameters(DataGridView datagrid, CheckBox checkBox)
        {
            //open the series definition file
            var definitions = _sharedParametersService.GetSharedParameters();
            // When the service has no definitions the box is unchecked here. That re-enters the
            // CheckedChanged handler, which then runs HideSharedParameters.
            if (definitions == null)
            {
                TaskDialog.Show(Constants.Settings.Error, Constants.Settings.Project_Without_Shared_Parameters);
                checkBox.Checked = false;
                return;
            }
            // Definitions already queued (matched by Parameter.Name) are left out so that the same
            // parameter is not shown in the grid and the queue at once.
            var selectedParameters = ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
            //remove any definitions already found in the destination file
            definitions = definitions.Where(e => !selectedParameters.Any(ie => ie.Parameter != null && ie.Parameter.Name == e.Name)).ToList();
            //add defintions to datagrid
            DataGridUtils.AddToDataGrid(datagrid, definitions, true);
        }

        /// <summary>
        /// Remove shared parameters within the form UI
        /// </summary>
        private void HideSharedParameters(DataGridView datagrid)
        {
            // Walking from the last row down keeps RemoveAt from shifting rows not yet visited;
            // with rows 0 to 4, removing 4 and then 3 leaves rows 0 to 2 where they were.
            for (int i = datagrid.Rows.Count - 1; i >= 0; i--)
            {
                if (Convert.ToBoolean(datagrid.Rows[i].Cells[3].Value.ToString()))
                    datagrid.Rows.RemoveAt(i);
            }
        }

        private void ButtonClick_AddCustomFilter(object sender, EventArgs e)
        {
            // Rejects blank or whitespace-only text before anything is queued.
            if (string.IsNullOrEmpty(TextBox_CustomFilter.Text) || string.IsNullOrWhiteSpace(TextBox_CustomFilter.Text))
            {
                TaskDialog.Show(Constants.Settings.Error, Constants.Settings.FullNameIsRequired);
                return;
            }
            var deleteParameterCommands = ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
            // The raw text becomes its own command and is not tied to any grid row.
            deleteParameterCommands.Add(new DeleteParameterCommand(TextBox_CustomFilter.Text));
            //refresh the listboxes
            ListBox_ParametersToDelete.DataSource = null;
            ListBox_ParametersToDelete.DataSource = deleteParameterCommands;
        }

        private void Paint_ParameterTableLayoutPanel(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Save any editable changes in the grid
        /// </summary>
        private void ButtonClick_Save(object sender, EventArgs e)
        {
            // The queued commands stay available afterwards through GetDeleteCommands.
            OnSaveActions(new EventArgs());
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Returns updated list of delete commands
        /// </summary>
        /// <returns></returns>
        internal List<DeleteParameterCommand> GetDeleteCommands()
        {
            // Returns the bound list itself, which is the same object the constructor received.
            return this.ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
        }

        /// <summary>
        /// IDisposable implementation
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button_AddCustomFilter = new System.Windows.Forms.Button();
            this.TextBox_CustomFilter = new System.Windows.Forms.TextBox();
            this.Label_CustomFilter = new System.Windows.Forms.Label();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Save = new System.Windows.Forms.Button();
            this.CheckBox_FilterToSharedParameters = new System.Windows.Forms.CheckBox();
            this.ButtonClick_AddSelectedParameters = new System.Windows.Forms.Button();
            this.ButtonClick_RemoveSelectedParameters = new System.Windows.Forms.Button();
            this.ListBox_ParametersToDelete = new System.Windows.Forms.ListBox();
            this.Label_SelectedParameters = new System.Windows.Forms.Label();
            this.Button_DeleteSelected = new System.Windows.Forms.Button();
            this.Button_DeselectAllParameters = new System.Windows.Forms.Button();
            this.Button_SelectAllProjectParameters = new System.Windows.Forms.Button();
            this.TextBox_NameFilter = new System.Windows.Forms.TextBox();
            this.Label_NameFilter = new System.Windows.Forms.Label();
            this.DataGrid_Parameters = new System.Windows.Forms.DataGridView();
            this.DataGridViewColumn_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewColumn_Group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewColumn_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewColumn_isShared = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DataGridViewColumn_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Label_ProjectFile = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Parameters)).BeginInit();
            this.SuspendLayout();
            // 
            // button_AddCustomFilter
            // 
            this.button_AddCustomFilter.Location = new System.Drawing.Point(297, 196);
            this.button_AddCustomFilter.Name = "button_AddCustomFilter";
            this.button_AddCustomFilter.Size = new System.Drawing.Size(175, 23);
            this.button_AddCustomFilter.TabIndex = 4;
            this.button_AddCustomFilter.Text = "Add to delete label";
            this.button_AddCustomFilter.UseVisualStyleBackColor = true;
            this.button_AddCustomFilter.Click += new System.EventHandler(this.ButtonClick_AddCustomFilter);
            // 
            // TextBox_CustomFilter
            // 
            this.TextBox_CustomFilter.Location = new System.Drawing.Point(9, 197);
            this.TextBox_CustomFilter.Name = "TextBox_CustomFilter";
            this.TextBox_CustomFilter.Size = new System.Drawing.Size(282, 20);
            this.TextBox_CustomFilter.TabIndex = 40;
            // 
            // Label_CustomFilter
            // 
            this.Label_CustomFilter.AutoSize = true;
            this.Label_CustomFilter.Location = new System.Drawing.Point(6, 181);
            this.Label_CustomFilter.Name = "Label_CustomFilter";
            this.Label_CustomFilter.Size = new System.Drawing.Size(443, 13);
            this.Label_CustomFilter.TabIndex = 39;
            this.Label_CustomFilter.Text = "To remove a custom label like \"Line on 'x' layer\" type 'line' and then click \'Add t" +
    "o delete label\'";
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Cancel.Location = new System.Drawing.Point(556, 385);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(90, 23);
            this.Button_Cancel.TabIndex = 38;
            this.Button_Cancel.Text = "Cancel";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler((sender, e) => { OnCancel(new EventArgs()); });
            // 
            // Button_Save
            // 
            this.Button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Save.Location = new System.Drawing.Point(652, 385);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(130, 23);
            this.Button_Save.TabIndex = 37;
            this.Button_Save.Text = "Delete Parameters";
            this.Button_Save.UseVisualStyleBackColor = true;
            this.Button_Save.Click += new System.EventHandler(this.ButtonClick_Save);
            // 
            // CheckBox_FilterToSharedParameters
            // 
            this.CheckBox_FilterToSharedParameters.AutoSize = true;
            this.CheckBox_FilterToSharedParameters.Location = new System.Drawing.Point(425, 16);
            this.CheckBox_FilterToSharedParameters.Name = "CheckBox_FilterToSharedParameters";
            this.CheckBox_FilterToSharedParameters.Size = new System.Drawing.Size(159, 17);
            this.CheckBox_FilterToSharedParameters.TabIndex = 20;
            this.CheckBox_FilterToSharedParameters.Text = "Show Shared Parameters";
            this.CheckBox_FilterToSharedParameters.UseVisualStyleBackColor = true;
            this.CheckBox_FilterToSharedParameters.CheckedChanged += new System.EventHandler(this.Click_FilterToSharedParameters);
            // 
            // ButtonClick_AddSelectedParameters
            // 
            this.ButtonClick_AddSelectedParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonClick_AddSelectedParameters.Location = new System.Drawing.Point(145, 350);
            this.ButtonClick_AddSelectedParameters.Name = "ButtonClick_AddSelectedParameters";
            this.ButtonClick_AddSelectedParameters.Size = new System.Drawing.Size(130, 23);
            this.ButtonClick_AddSelectedParameters.TabIndex = 3;
            this.ButtonClick_AddSelectedParameters.Text = "Add these Parameters";
            this.ButtonClick_AddSelectedParameters.UseVisualStyleBackColor = true;
            this.ButtonClick_AddSelectedParameters.Click += new System.EventHandler(this.ButtonClick_ShowAllParameters);
            // 
            // button_RemoveSelectedParameters
            // 
            this.ButtonClick_RemoveSelectedParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ButtonClick_RemoveSelectedParameters.Location = new System.Drawing.Point(9, 350);
            this.ButtonClick_RemoveSelectedParameters.Name = "button_RemoveSelectedParameters";
            this.ButtonClick_RemoveSelectedParameters.Size = new System.Drawing.Size(130, 23);
            this.ButtonClick_RemoveSelectedParameters.TabIndex = 2;
            this.ButtonClick_RemoveSelectedParameters.Text = "Remove Parameters";
            this.ButtonClick_RemoveSelectedParameters.UseVisualStyleBackColor = true;
            this.ButtonClick_RemoveSelectedParameters.Click += new System.EventHandler((sender, e) =>
            {
                try
                {
                    var itemsToRemove = ListBox_ParametersToDelete.SelectedItems.Cast<DeleteParameterCommand>().ToList();
                    DataGridUtils.AddToDataGrid(
                        DataGrid_Parameters,
                        itemsToRemove.Where(command => command.Parameter != null).ToList());
                    var deleteParameterCommands = ListBox_ParametersToDelete.DataSource as List<DeleteParameterCommand>;
                    foreach (var item in itemsToRemove)
                    {
                        deleteParameterCommands.Remove(item);
                    }
                    //refresh the listboxes
                    ListBox_ParametersToDelete.DataSource = null;
                    ListBox_ParametersToDelete.DataSource = deleteParameterCommands;
                }
                catch (Exception ex)
                {
                    TaskDialog.Show(Constants.Settings.Error, ex.Message);
                }
            });
            // 
            // ListBox_ParametersToDelete
            // 
            this.ListBox_ParametersToDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListBox_ParametersToDelete.FormattingEnabled = true;
            this.ListBox_ParametersToDelete.Location = new System.Drawing.Point(9, 249);
            this.ListBox_ParametersToDelete.Name = "ListBox_ParametersToDelete";
            this.ListBox_ParametersToDelete.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.ListBox_ParametersToDelete.Size = new System.Drawing.Size(773, 95);
            this.ListBox_ParametersToDelete.TabIndex = 1;
            // 
            // Label_SelectedParameters
            // 
            this.Label_SelectedParameters.AutoSize = true;
            this.Label_SelectedParameters.ForeColor = System.Drawing.Color.Firebrick;
            this.Label_SelectedParameters.Location = new System.Drawing.Point(6, 230);
            this.Label_SelectedParameters.Name = "Label_SelectedParameters";
            this.Label_SelectedParameters.Size = new System.Drawing.Size(281, 13);
            this.Label_SelectedParameters.TabIndex = 0;
            this.Label_SelectedParameters.Text = "The following parameters will be deleted from the project";
            // 
            // button_DeleteSelected
            // 
            this.Button_DeleteSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_DeleteSelected.Location = new System.Drawing.Point(200, 143);
            this.Button_DeleteSelected.Name = "button_DeleteSelected";
            this.Button_DeleteSelected.Size = new System.Drawing.Size(130, 23);
            this.Button_DeleteSelected.TabIndex = 18;
            this.Button_DeleteSelected.Text = "Add all listed";
            this.Button_DeleteSelected.UseVisualStyleBackColor = true;
            this.Button_DeleteSelected.Click += new System.EventHandler(this.ButtonClick_DeleteSelectedParameters);
            // 
            // Button_DeselectAllParameters
            // 
            this.Button_DeselectAllParameters.Location = new System.Drawing.Point(104, 143);
            this.Button_DeselectAllParameters.Name = "Button_DeselectAllParameters";
            this.Button_DeselectAllParameters.Size = new System.Drawing.Size(90, 23);
            this.Button_DeselectAllParameters.TabIndex = 17;
            this.Button_DeselectAllParameters.Text = "Deselect All";
            this.Button_DeselectAllParameters.UseVisualStyleBackColor = true;
            this.Button_DeselectAllParameters.Click += new System.EventHandler(this.ButtonClick_DeselectAllParameters);
            // 
            // Button_SelectAllProjectParameters
            // 
            this.Button_SelectAllProjectParameters.Location = new System.Drawing.Point(8, 143);
            this.Button_SelectAllProjectParameters.Name = "Button_SelectAllProjectParameters";
            this.Button_SelectAllProjectParameters.Size = new System.Drawing.Size(90, 23);
            this.Button_SelectAllProjectParameters.TabIndex = 16;
            this.Button_SelectAllProjectParameters.Text = "Select All";
            this.Button_SelectAllProjectParameters.UseVisualStyleBackColor = true;
            this.Button_SelectAllProjectParameters.Click += new System.EventHandler(this.ButtonClick_SelectAllParameters);
            // 
            // TextBox_NameFilter
            // 
            this.TextBox_NameFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TextBox_NameFilter.Location = new System.Drawing.Point(716, 14);
            this.TextBox_NameFilter.Name = "TextBox_NameFilter";
            this.TextBox_NameFilter.Size = new System.Drawing.Size(66, 20);
            this.TextBox_NameFilter.TabIndex = 15;
            this.TextBox_NameFilter.TextChanged += new System.EventHandler(this.Click_NameFilter);
            // 
            // Label_NameFilter
            // 
            this.Label_NameFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Label_NameFilter.AutoSize = true;
            this.Label_NameFilter.Location = new System.Drawing.Point(590, 17);
            this.Label_NameFilter.Name = "Label_NameFilter";
            this.Label_NameFilter.Size = new System.Drawing.Size(120, 13);
            this.Label_NameFilter.TabIndex = 14;
            this.Label_NameFilter.Text = "Filter Parameter Name:";
            // 
            // DataGrid_Parameters
            // 
            this.DataGrid_Parameters.AllowUserToAddRows = false;
            this.DataGrid_Parameters.AllowUserToDeleteRows = false;
            this.DataGrid_Parameters.AllowUserToResizeColumns = false;
            this.DataGrid_Parameters.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.DataGrid_Parameters.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DataGrid_Parameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGrid_Parameters.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGrid_Parameters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DataGrid_Parameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DataGrid_Parameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataGridViewColumn_Name,
            this.DataGridViewColumn_Group,
            this.DataGridViewColumn_Type,
            this.DataGridViewColumn_isShared,
            this.DataGridViewColumn_GUID});
            this.DataGrid_Parameters.EnableHeadersVisualStyles = false;
            this.DataGrid_Parameters.Location = new System.Drawing.Point(9, 37);
            this.DataGrid_Parameters.Name = "DataGrid_Parameters";
            this.DataGrid_Parameters.RowHeadersVisible = false;
            this.DataGrid_Parameters.RowHeadersWidth = 35;
            this.DataGrid_Parameters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.DataGrid_Parameters.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.DataGrid_Parameters.RowTemplate.Height = 24;
            this.DataGrid_Parameters.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGrid_Parameters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DataGrid_Parameters.Size = new System.Drawing.Size(773, 100);
            this.DataGrid_Parameters.TabIndex = 13;
            // 
            // DataGridViewColumn_Name
            // 
            this.DataGridViewColumn_Name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataGridViewColumn_Name.DataPropertyName = "Parameter";
            this.DataGridViewColumn_Name.HeaderText = "Name";
            this.DataGridViewColumn_Name.MinimumWidth = 180;
            this.DataGridViewColumn_Name.Name = "DataGridViewColumn_Name";
            this.DataGridViewColumn_Name.ReadOnly = true;
            this.DataGridViewColumn_Name.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewColumn_Name.Width = 260;
            // 
            // DataGridViewColumn_Group
            // 
            this.DataGridViewColumn_Group.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataGridViewColumn_Group.DataPropertyName = "Type";
            this.DataGridViewColumn_Group.HeaderText = "Type";
            this.DataGridViewColumn_Group.MinimumWidth = 180;
            this.DataGridViewColumn_Group.Name = "DataGridViewColumn_Group";
            this.DataGridViewColumn_Group.ReadOnly = true;
            this.DataGridViewColumn_Group.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewColumn_Group.Width = 240;
            // 
            // DataGridViewColumn_Type
            // 
            this.DataGridViewColumn_Type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DataGridViewColumn_Type.DataPropertyName = "Group";
            this.DataGridViewColumn_Type.HeaderText = "Group";
            this.DataGridViewColumn_Type.MinimumWidth = 180;
            this.DataGridViewColumn_Type.Name = "DataGridViewColumn_Type";
            this.DataGridViewColumn_Type.ReadOnly = true;
            this.DataGridViewColumn_Type.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DataGridViewColumn_Type.Width = 260;
            // 
            // DataGridViewColumn_isShared
            // 
            this.DataGridViewColumn_isShared.DataPropertyName = "Shared";
            this.DataGridViewColumn_isShared.HeaderText = "isShared";
            this.DataGridViewColumn_isShared.Name = "isShared";
            this.DataGridViewColumn_isShared.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridViewColumn_isShared.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DataGridViewColumn_isShared.Visible = false;
            // 
            // DataGridViewColumn_GUID
            // 
            this.DataGridViewColumn_GUID.DataPropertyName = "GUID";
            this.DataGridViewColumn_GUID.HeaderText = "GUID";
            this.DataGridViewColumn_GUID.Name = "DataGridViewColumn_GUID";
            // 
            // Label_ProjectFile
            // 
            this.Label_ProjectFile.AutoSize = true;
            this.Label_ProjectFile.Location = new System.Drawing.Point(6, 21);
            this.Label_ProjectFile.Name = "Label_ProjectFile";
            this.Label_ProjectFile.Size = new System.Drawing.Size(137, 13);
            this.Label_ProjectFile.TabIndex = 12;
            this.Label_ProjectFile.Text = "Parameters in Current File";
            // 
            // DeleteParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ButtonClick_AddSelectedParameters);
            this.Controls.Add(this.button_AddCustomFilter);
            this.Controls.Add(this.ButtonClick_RemoveSelectedParameters);
            this.Controls.Add(this.TextBox_CustomFilter);
            this.Controls.Add(this.ListBox_ParametersToDelete);
            this.Controls.Add(this.Label_SelectedParameters);
            this.Controls.Add(this.Label_CustomFilter);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Save);
            this.Controls.Add(this.CheckBox_FilterToSharedParameters);
            this.Controls.Add(this.Button_DeleteSelected);
            this.Controls.Add(this.Button_DeselectAllParameters);
            this.Controls.Add(this.Button_SelectAllProjectParameters);
            this.Controls.Add(this.TextBox_NameFilter);
            this.Controls.Add(this.Label_NameFilter);
            this.Controls.Add(this.DataGrid_Parameters);
            this.Controls.Add(this.Label_ProjectFile);
            this.Name = "DeleteParametersForm";
            this.Size = new System.Drawing.Size(785, 411);
            ((System.ComponentModel.ISupportInitialize)(this.DataGrid_Parameters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private IContainer components = null;
        private Button button_AddCustomFilter;
        private System.Windows.Forms.TextBox TextBox_CustomFilter;
        private Label Label_CustomFilter;
        private Button Button_Cancel;
        private Button Button_Save;
        private CheckBox CheckBox_FilterToSharedParameters;
        private Button Button_DeleteSelected;
        private Button Button_DeselectAllParameters;
        private Button Button_SelectAllProjectParameters;
        private System.Windows.Forms.TextBox TextBox_NameFilter;
        private Label Label_NameFilter;
        /// <summary>
        /// Column order matters to the handlers: index 0 is Name, and index 3 is the hidden
        /// isShared check column.
        /// </summary>
        private DataGridView DataGrid_Parameters;
        private Label Label_ProjectFile;
        /// <summary>
        /// Despite its name, this is a Button, and its Click runs ButtonClick_ShowAllParameters.
        /// </summary>
        private Button ButtonClick_AddSelectedParameters;
        private Button ButtonClick_RemoveSelectedParameters;
        /// <summary>
        /// Uses MultiSimple selection; the Remove button's handler returns the selected commands
        /// that have a Parameter to the grid and drops them from the list.
        /// </summary>
        private ListBox ListBox_ParametersToDelete;
        private Label Label_SelectedParameters;
        private DataGridViewTextBoxColumn DataGridViewColumn_Name;
        /// <summary>
        /// Despite its field name, this column binds to the Type property and is headed "Type".
        /// </summary>
        private DataGridViewTextBoxColumn DataGridViewColumn_Group;
        /// <summary>
        /// Despite its field name, this column binds to the Group property and is headed "Group".
        /// </summary>
        private DataGridViewTextBoxColumn DataGridViewColumn_Type;
        private DataGridViewCheckBoxColumn DataGridViewColumn_isShared;
        private DataGridViewTextBoxColumn DataGridViewColumn_GUID;
    }

    /// <summary>
    /// Pairs a BuiltInParameterGroup value with a text label.
    /// </summary>
    public class GroupDataGridItem
    {
        public BuiltInParameterGroup Group { get; set; }
        public string Label { get; set; }
    }
}
