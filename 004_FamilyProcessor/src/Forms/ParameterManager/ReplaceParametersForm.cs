/*
 * A panel where the user queues family parameters to be replaced by one shared parameter. The
 * constructor fills the top grid through DataGridUtils and the drop-down from the shared
 * parameters service, then binds the bottom grid to the caller's BindingList, so every Add or
 * Remove on that list is what the caller reads back through GetCommands. Replace moves the
 * selected top rows into the list as commands, and Remove Selected moves them back. Cancel and
 * Replace Parameters only raise OnCancel and OnSaveActions for the hosting code to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Services;
using FamilyProcessor.Utils;

namespace FamilyProcessor.Forms.ParameterManager
{
    /// <summary>
    /// Panel that queues family parameters to be replaced by a shared parameter of the current
    /// shared parameter file. The pending grid is bound to the caller's list.
    /// </summary>
    public class ReplaceParametersForm : View
    {
        private SharedParametersService _sharedParametersService;
        private DataGridView parametersGrid;
        private ComboBox sharedParameters;
        private Label sharedParametersLabel;
        private Button replaceButton;
        private DataGridView pendingGrid;
        private Button removeSelectedButton;
        private Button saveButton;
        private Button cancelButton;

        public ReplaceParametersForm(List<Definition> parametersInFile, SharedParametersService service, ref BindingList<ReplaceParameterCommand> replaceCommands)
        {
            InitializeComponent();
            _sharedParametersService = service;
            DataGridUtils.InitParameterTabDataGrid(parametersGrid, parametersInFile);
            // The drop-down shows each Definition by its Name, and SelectedItem still returns the
            // Definition itself.
            sharedParameters.DisplayMember = "Name";
            sharedParameters.DataSource = _sharedParametersService.GetSharedParameters();
            // Without this, the grid would add a column for every public property of
            // ReplaceParameterCommand next to the two columns defined in InitializeComponent.
            pendingGrid.AutoGenerateColumns = false;
            pendingGrid.DataSource = replaceCommands;
        }

        private void Replace_Click(object sender, EventArgs e)
        {
            // This is null when the drop-down is empty or nothing is chosen, so no command is
            // queued.
            var sharedParameter = sharedParameters.SelectedItem as Definition;
            if (sharedParameter == null)
            {
                TaskDialog.Show("Error", "Select a shared parameter.");
                return;
            }
            var commands = pendingGrid.DataSource as BindingList<ReplaceParameterCommand>;
            try
            {
                // Each pass queues and removes the first selected row, so the next one moves up.
                var selected = parametersGrid.Rows.GetRowCount(DataGridViewElementStates.Selected);
                for (int i = 0; i < selected; i++)
                {
                    // Cells[0] is the Parameter Name column. Every command is built against the
                    // active document and carries the chosen shared parameter and the current file
                    // name.
                    commands.Add(new ReplaceParameterCommand(parametersGrid.SelectedRows[0].Cells[0].Value.ToString(),
                        ProcessorCommand.Application.ActiveUIDocument.Document) { SharedParameter = sharedParameter, SharedParameterFileName = _sharedParametersService.GetFilename() });
                    parametersGrid.Rows.RemoveAt(parametersGrid.SelectedRows[0].Index);
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown partway, the commands already added stay queued and
                // their rows are already gone from the top grid.
                TaskDialog.Show("Error", ex.Message);
            }
            pendingGrid.Refresh();
        }

        private void RemoveSelected_Click(object sender, EventArgs e)
        {
            // The bound items are collected before the list changes, because removing them from
            // the bound list also removes their rows and changes SelectedRows.
            var selected = pendingGrid.SelectedRows.Cast<DataGridViewRow>().Select(row => (ReplaceParameterCommand)row.DataBoundItem).ToList();
            DataGridUtils.AddChangeParameterRows(parametersGrid, selected);
            var commands = pendingGrid.DataSource as BindingList<ReplaceParameterCommand>;
            foreach (var command in selected)
            {
                commands.Remove(command);
            }
            pendingGrid.Refresh();
        }

        /// <summary>
        /// Returns the same list that was passed to the constructor.
        /// </summary>
        internal BindingList<ReplaceParameterCommand> GetCommands()
        {
            return pendingGrid.DataSource as BindingList<ReplaceParameterCommand>;
        }

        private void InitializeComponent()
        {
            parametersGrid = new DataGridView();
            sharedParameters = new ComboBox();
            sharedParametersLabel = new Label();
            replaceButton = new Button();
            pendingGrid = new DataGridView();
            removeSelectedButton = new Button();
            saveButton = new Button();
            cancelButton = new Button();
            ((ISupportInitialize)parametersGrid).BeginInit();
            ((ISupportInitialize)pendingGrid).BeginInit();
            SuspendLayout();
            // 
            // parametersGrid
            // 
            parametersGrid.AllowUserToAddRows = false;
            parametersGrid.AllowUserToDeleteRows = false;
            parametersGrid.ReadOnly = true;
            parametersGrid.RowHeadersVisible = false;
            parametersGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            parametersGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            parametersGrid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "Parameter", HeaderText = "Parameter Name" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Type", HeaderText = "Parameter Type" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Group", HeaderText = "Parameter Group" });
            parametersGrid.Location = new System.Drawing.Point(9, 10);
            parametersGrid.Name = "parametersGrid";
            parametersGrid.Size = new System.Drawing.Size(773, 150);
            // 
            // sharedParametersLabel
            // 
            sharedParametersLabel.AutoSize = true;
            sharedParametersLabel.Location = new System.Drawing.Point(6, 170);
            sharedParametersLabel.Name = "sharedParametersLabel";
            sharedParametersLabel.Text = "Shared parameter:";
            // 
            // sharedParameters
            // 
            sharedParameters.DropDownStyle = ComboBoxStyle.DropDownList;
            sharedParameters.Location = new System.Drawing.Point(120, 167);
            sharedParameters.Name = "sharedParameters";
            sharedParameters.Size = new System.Drawing.Size(300, 21);
            // 
            // replaceButton
            // 
            replaceButton.Location = new System.Drawing.Point(427, 166);
            replaceButton.Name = "replaceButton";
            replaceButton.Size = new System.Drawing.Size(190, 23);
            replaceButton.Text = "Replace Selected With It";
            replaceButton.Click += Replace_Click;
            // 
            // pendingGrid
            // 
            pendingGrid.AllowUserToAddRows = false;
            pendingGrid.AllowUserToDeleteRows = false;
            pendingGrid.ReadOnly = true;
            pendingGrid.RowHeadersVisible = false;
            pendingGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            pendingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            pendingGrid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "ParameterName", HeaderText = "Parameter Name" },
                new DataGridViewTextBoxColumn { DataPropertyName = "ParameterType", HeaderText = "Parameter Type" });
            pendingGrid.Location = new System.Drawing.Point(9, 200);
            pendingGrid.Name = "pendingGrid";
            pendingGrid.Size = new System.Drawing.Size(773, 150);
            // 
            // removeSelectedButton
            // 
            removeSelectedButton.Location = new System.Drawing.Point(9, 356);
            removeSelectedButton.Name = "removeSelectedButton";
            removeSelectedButton.Size = new System.Drawing.Size(130, 23);
            removeSelectedButton.Text = "Remove Selected";
            removeSelectedButton.Click += RemoveSelected_Click;
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(556, 399);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(90, 23);
            cancelButton.Text = "Cancel";
            cancelButton.Click += (sender, args) => OnCancel(new EventArgs());
            // 
            // saveButton
            // 
            saveButton.Location = new System.Drawing.Point(652, 399);
            saveButton.Name = "saveButton";
            saveButton.Size = new System.Drawing.Size(130, 23);
            saveButton.Text = "Replace Parameters";
            saveButton.Click += (sender, args) => OnSaveActions(new EventArgs());
            // 
            // ReplaceParametersForm
            // 
            Controls.Add(parametersGrid);
            Controls.Add(sharedParametersLabel);
            Controls.Add(sharedParameters);
            Controls.Add(replaceButton);
            Controls.Add(pendingGrid);
            Controls.Add(removeSelectedButton);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Name = "ReplaceParametersForm";
            Size = new System.Drawing.Size(785, 425);
            ((ISupportInitialize)parametersGrid).EndInit();
            ((ISupportInitialize)pendingGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
