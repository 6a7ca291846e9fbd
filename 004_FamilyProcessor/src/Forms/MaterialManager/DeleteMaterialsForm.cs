/*
 * A View panel that moves the current family's materials from a grid into a list box of delete
 * commands and back. Both handlers edit the caller's List in place and then rebind the list box,
 * since a plain List raises no change events. The list box shows each entry's CommandDescription,
 * and GetActions hands back the caller's own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Utils;

namespace FamilyProcessor.Forms.MaterialManager
{
    /// <summary>
    /// Panel that queues the materials of the current family chosen for deletion. The list box is
    /// bound to the caller's list, so the queue is edited in place.
    /// </summary>
    public class DeleteMaterialsForm : View
    {
        private DataGridView materialsGrid;
        private ListBox materialsToDelete;
        private Button addSelectedButton;
        private Button removeSelectedButton;
        private Button saveButton;
        private Button cancelButton;

        public DeleteMaterialsForm(List<Material> materials, List<DeleteMaterialCommand> deleteCommands)
        {
            InitializeComponent();
            DataGridUtils.InitMaterialTabDataGrid(materialsGrid, materials);
            materialsToDelete.DataSource = deleteCommands;
        }

        private void AddSelected_Click(object sender, EventArgs e)
        {
            var commands = materialsToDelete.DataSource as List<DeleteMaterialCommand>;
            // A failure while queuing shows its message; entries queued before it stay, and the
            // list box is rebound either way.
            try
            {
                // Each pass queues and removes the first selected row, so the next one moves up.
                var selected = materialsGrid.Rows.GetRowCount(DataGridViewElementStates.Selected);
                for (int i = 0; i < selected; i++)
                {
                    commands.Add(new DeleteMaterialCommand(materialsGrid.SelectedRows[0].Cells[0].Value.ToString(),
                        ProcessorCommand.Application.ActiveUIDocument.Document));
                    materialsGrid.Rows.RemoveAt(materialsGrid.SelectedRows[0].Index);
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Error", ex.Message);
            }
            // Clearing DataSource first makes the list box reread the same List object.
            materialsToDelete.DataSource = null;
            materialsToDelete.DataSource = commands;
        }

        private void RemoveSelected_Click(object sender, EventArgs e)
        {
            var commands = materialsToDelete.DataSource as List<DeleteMaterialCommand>;
            // SelectedItems is copied first, before the rebind below clears the selection.
            var selected = materialsToDelete.SelectedItems.Cast<DeleteMaterialCommand>().ToList();
            // Only entries holding a Material go back to the grid, as that material; the others
            // just leave the queue.
            DataGridUtils.AddToDataGrid(materialsGrid, selected.Where(c => c.Material != null).Select(c => c.Material).ToList());
            // RemoveAll drops every entry that the copied selection Contains.
            commands.RemoveAll(selected.Contains);
            materialsToDelete.DataSource = null;
            materialsToDelete.DataSource = commands;
        }

        /// <summary>
        /// Returns the same list that was passed to the constructor.
        /// </summary>
        public List<DeleteMaterialCommand> GetActions()
        {
            return materialsToDelete.DataSource as List<DeleteMaterialCommand>;
        }

        private void InitializeComponent()
        {
            materialsGrid = new DataGridView();
            materialsToDelete = new ListBox();
            addSelectedButton = new Button();
            removeSelectedButton = new Button();
            saveButton = new Button();
            cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)materialsGrid).BeginInit();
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
            materialsGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Material" });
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
            // materialsToDelete
            // 
            materialsToDelete.DisplayMember = "CommandDescription";
            materialsToDelete.Location = new System.Drawing.Point(9, 200);
            materialsToDelete.Name = "materialsToDelete";
            materialsToDelete.SelectionMode = SelectionMode.MultiExtended;
            materialsToDelete.Size = new System.Drawing.Size(773, 150);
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
            saveButton.Text = "Delete Materials";
            saveButton.Click += (sender, args) => OnSaveActions(new EventArgs());
            // 
            // DeleteMaterialsForm
            // 
            Controls.Add(materialsGrid);
            Controls.Add(addSelectedButton);
            Controls.Add(materialsToDelete);
            Controls.Add(removeSelectedButton);
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Name = "DeleteMaterialsForm";
            Size = new System.Drawing.Size(785, 425);
            ((System.ComponentModel.ISupportInitialize)materialsGrid).EndInit();
            ResumeLayout(false);
        }
    }
}
