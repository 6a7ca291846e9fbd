/*
 * A View panel with two grids: the upper lists the current family's materials, the lower shows
 * pending additions. Add Selected moves picked rows from the upper grid into the list, Add New
 * Material queues a typed name, and Remove Selected takes entries out again. Each handler edits
 * the bound list in place, so the caller sees changes without a copy; Cancel and Add Materials
 * only raise the View's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Utils;

namespace FamilyProcessor.Forms.MaterialManager
{
    /// <summary>
    /// Panel that queues materials to create in the families: copies of the current family's
    /// materials (with their colour and transparency) or new names. The pending grid is bound to the
    /// caller's list, where colour and transparency can be edited.
    /// </summary>
    public class AddMaterialForm : View
    {
        private DataGridView materialsGrid;
        private DataGridView pendingGrid;
        private Button addSelectedButton;
        private TextBox newMaterialName;
        private Button addNewButton;
        private Button removeSelectedButton;
        private Button saveButton;
        private Button cancelButton;

        public AddMaterialForm(List<Material> materials, BindingList<AddMaterialCommand> addCommands)
        {
            InitializeComponent();
            DataGridUtils.InitMaterialTabDataGrid(materialsGrid, materials);
            // The grid shows the caller's list itself and its cells are editable, so edits there
            // change the command objects the caller holds.
            pendingGrid.DataSource = addCommands;
        }

        private void AddSelected_Click(object sender, EventArgs e)
        {
            var commands = pendingGrid.DataSource as BindingList<AddMaterialCommand>;
            var selected = materialsGrid.Rows.GetRowCount(DataGridViewElementStates.Selected);
            // The count is taken once; each pass queues SelectedRows[0] by its Material cell and
            // removes that row, so the next selected row moves to index 0. Example: three selected
            // rows give three passes and leave none selected.
            for (int i = 0; i < selected; i++)
            {
                commands.Add(new AddMaterialCommand(materialsGrid.SelectedRows[0].Cells[0].Value.ToString(),
                    ProcessorCommand.Application.ActiveUIDocument.Document));
                materialsGrid.Rows.RemoveAt(materialsGrid.SelectedRows[0].Index);
            }
            pendingGrid.Refresh();
        }

        private void AddNew_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only names are refused; the text box keeps its text after a name
            // is queued.
            if (string.IsNullOrWhiteSpace(newMaterialName.Text))
            {
                TaskDialog.Show("Error", "Material name cannot be empty!");
                return;
            }
            var commands = pendingGrid.DataSource as BindingList<AddMaterialCommand>;
            commands.Add(new AddMaterialCommand(newMaterialName.Text, ProcessorCommand.Application.ActiveUIDocument.Document));
            pendingGrid.Refresh();
        }

        private void RemoveSelected_Click(object sender, EventArgs e)
        {
            // Bound items are copied out before any removal, so the selection is not walked while
            // the list changes.
            var selected = pendingGrid.SelectedRows.Cast<DataGridViewRow>().Select(row => (AddMaterialCommand)row.DataBoundItem).ToList();
            // Copies of the family's materials go back to the upper grid; new names are dropped.
            DataGridUtils.AddToDataGrid(materialsGrid, selected);
            var commands = pendingGrid.DataSource as BindingList<AddMaterialCommand>;
            foreach (var command in selected)
            {
                commands.Remove(command);
            }
            pendingGrid.Refresh();
        }

        /// <summary>
        /// Returns the same list that was passed to the constructor.
        /// </summary>
        public BindingList<AddMaterialCommand> GetActions()
        {
            return pendingGrid.DataSource as BindingList<AddMaterialCommand>;
        }

        private void InitializeComponent()
        {
            materialsGrid = new DataGridView();
            pendingGrid = new DataGridView();
            addSelectedButton = new Button();
            newMaterialName = new TextBox();
            addNewButton = new Button();
            removeSelectedButton = new Button();
            saveButton = new Button();
            cancelButton = new Button();
            ((ISupportInitialize)materialsGrid).BeginInit();
            ((ISupportInitialize)pendingGrid).BeginInit();
            SuspendLayout();
            // 
            // materialsGrid
            // 
            materialsGrid.AllowUserToAddRows = false;
            materialsGrid.AllowUserToDeleteRows = false;
            materialsGrid.ReadOnly = true;
            materialsGrid.RowHeadersVisible = false;
            materialsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            materialsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            materialsGrid.Columns.AddRange(
                new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Material" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Red", HeaderText = "Red" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Green", HeaderText = "Green" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Blue", HeaderText = "Blue" },
                new DataGridViewTextBoxColumn { DataPropertyName = "Transparency", HeaderText = "Transparency" });
            materialsGrid.Location = new System.Drawing.Point(9, 10);
            materialsGrid.Name = "materialsGrid";
            materialsGrid.Size = new System.Drawing.Size(773, 150);
            // 
            // addSelectedButton
            // 
            addSelectedButton.Location = new System.Drawing.Point(9, 166);
            addSelectedButton.Name = "addSelectedButton";
            addSelectedButton.Size = new System.Drawing.Size(130, 23);
            addSelectedButton.Text = "Add Selected";
            addSelectedButton.Click += AddSelected_Click;
            // 
            // newMaterialName
            // 
            newMaterialName.Location = new System.Drawing.Point(420, 167);
            newMaterialName.Name = "newMaterialName";
            newMaterialName.Size = new System.Drawing.Size(200, 20);
            // 
            // addNewButton
            // 
            addNewButton.Location = new System.Drawing.Point(627, 166);
            addNewButton.Name = "addNewButton";
            addNewButton.Size = new System.Drawing.Size(155, 23);
            addNewButton.Text = "Add New Material";
            addNewButton.Click += AddNew_Click;
            // 
            // pendingGrid
            // 
            pendingGrid.AllowUserToAddRows = false;
            pendingGrid.AllowUserToDeleteRows = false;
            pendingGrid.RowHeadersVisible = false;
            pendingGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            pendingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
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
            saveButton.Text = "Add Materials";
            saveButton.Click += (sender, args) => OnSaveActions(new EventArgs());
            // 
            // AddMaterialForm
            // 
            Controls.Add(materialsGrid);
            Controls.Add(addSelectedButton);
            Controls.Add(newMaterialName);
            Controls.Add(addNewButton);
            Controls.Add(pendingGrid);
            Controls.Add(removeSelectedButton);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Name = "AddMaterialForm";
            Size = new System.Drawing.Size(785, 425);
            ((ISupportInitialize)materialsGrid).EndInit();
            ((ISupportInitialize)pendingGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
