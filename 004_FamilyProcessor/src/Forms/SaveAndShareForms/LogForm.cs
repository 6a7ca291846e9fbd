/*
 * Shows a queue of commands on the left and a list of file paths on the right, and runs them
 * through ProcessorCommand when Execute is clicked. SetActions and SetFileList bind the caller's
 * lists directly, so the reorder and remove buttons edit those same list objects in place. After
 * each edit the list box is rebound. The checkboxes at the bottom pick which
 * ProcessorCommand.Execute overload PerformActions calls. The host is cast to MainWindow when the
 * code needs the multiple-families flag or needs to push an edited action list back.
 */
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FamilyProcessor.Forms.SaveAndShareForms {
    public partial class LogForm : View {
        public LogForm(IHost host) : base(host) {
            InitializeComponent();

            // Reading Handle forces the list box's native window to be created before the Format
            // handler and the data binding are attached.
            IntPtr handle = this.actionCommandListBox.Handle;
            // Each item shows its CommandDescription. It is read through ICommand, since the queue
            // mixes command classes and Mono binds a DisplayMember to the first item's class only.
            this.actionCommandListBox.Format += (sender, e) => e.Value = ((ICommand)e.ListItem).CommandDescription;
            // Sets the folder options' enabled state to match customFolderCheckBox, which starts
            // unchecked, so they start disabled.
            ToggleSaveInAnotherFolderOptions();
        }
        public void SetActions(List<ICommand> actions) {
            // The list is held by reference, so MoveItem and RemoveActionButtonClick later change
            // this same object.
            this.actionCommandListBox.DataSource = actions;
            this.actionCommandListBox.DisplayMember = string.Empty;
            this.actionCommandListBox.ValueMember = string.Empty;
            this.actionCommandListBox.Refresh();
        }
        public void SetFileList(List<string> files) {
            this.finalActionListBox.DataSource = files;
            this.finalActionListBox.Refresh();
        }
        private void RemoveSelectedButtonClick(object sender, EventArgs e) {
            // DataSource is null before SetFileList runs or after the clear button, and then there
            // is nothing to remove.
            List<string> filePaths = this.finalActionListBox.DataSource as List<string>;
            if (filePaths == null) {
                return;
            }
            // Runs while the old binding is still in place, so SelectedItems still reflects the
            // user's selection. Strings compare by value, so selecting one path also removes any
            // duplicate of it.
            filePaths.RemoveAll(IsFileSelected);
            // Clearing DataSource first makes the box rebind from the edited list, which is the
            // same instance as before.
            this.finalActionListBox.DataSource = null;
            this.finalActionListBox.DataSource = filePaths;
            this.finalActionListBox.Refresh();
        }
        private void MoveDownButtonClick(object sender, EventArgs e) {
            this.MoveItem(1);
        }
        private void MoveUpButtonClick(object sender, EventArgs e) {
            this.MoveItem(-1);
        }
        /// <summary>
        /// A direction of +1 moves the selection down and -1 moves it up. For example, with three
        /// items and index 2 selected, +1 gives 3, which is out of range, so nothing changes.
        /// </summary>
        public void MoveItem(int direction) {
            if (this.actionCommandListBox.SelectedItem == null || this.actionCommandListBox.SelectedIndex < 0) {
                return;
            }
            int newIndex = this.actionCommandListBox.SelectedIndex + direction;
            if (newIndex < 0 || newIndex >= this.actionCommandListBox.Items.Count) {
                return;
            }

            ICommand action = this.actionCommandListBox.SelectedItem as ICommand;
            List<ICommand> actions = this.actionCommandListBox.DataSource as List<ICommand>;
            // Removing and then inserting at newIndex places the item at its target position. For
            // example, moving up from index 1 gives Insert(0).
            actions.Remove(action);
            actions.Insert(newIndex, action);

            this.actionCommandListBox.DataSource = null;
            this.actionCommandListBox.DataSource = actions;
            // DisplayMember is set again after rebinding; the Format handler shows each CommandDescription.
            this.actionCommandListBox.DisplayMember = string.Empty;
            this.actionCommandListBox.Refresh();
            this.actionCommandListBox.ClearSelected();
            // Selects the moved item again, so repeated clicks keep moving the same command.
            this.actionCommandListBox.SetSelected(newIndex, true);

            return;
        }
        private void RemoveActionButtonClick(object sender, EventArgs e) {
            List<ICommand> actions = this.actionCommandListBox.DataSource as List<ICommand>;
            actions.RemoveAll(IsActionSelected);
            this.actionCommandListBox.DataSource = null;
            this.actionCommandListBox.DataSource = actions;
            this.actionCommandListBox.DisplayMember = string.Empty;
            this.actionCommandListBox.Refresh();
            MainWindow main = this.Host as MainWindow;
            // Sends the edited list to the host so its copy of the actions matches the one shown
            // here.
            main.UpdateActions(actions);
        }
        private void ExecuteButtonClick(object sender, EventArgs e) {
            try {
                PerformActions();
                TaskDialog.Show(Globals.EXECUTION_MESSAGE, Globals.EXECUTION_SUCCESSFUL_MESSAGE);
            } catch(Exception ex) {
                // Any exception from the run is reported by its message under the same title as a
                // success.
                TaskDialog.Show(Globals.EXECUTION_MESSAGE, ex.Message);
            }
        }
        private void PerformActions() {
            MainWindow main = this.Host as MainWindow;
            List<ICommand> actions= this.actionCommandListBox.DataSource as List<ICommand>;
            // The custom-folder options apply only in multiple-families mode. Otherwise the
            // actions run on the active Revit document.
            if (main.MultipleFamiliesChecked() && this.customFolderCheckBox.Checked) {
                string customFolderFilePath = string.Empty;
                string customFolderName = string.Empty;
                // When a checkbox is unchecked, its argument stays an empty string rather than the
                // box's text.
                if (this.originalFolderCheckBox.Checked) {
                    customFolderFilePath = this.customFolderNameTextBox.Text;
                }
                if (this.customSuffixCheckBox.Checked) {
                    customFolderName = this.customSuffixInputTextBox.Text;
                }
                // customFolderPathTextBox is disabled, so its text comes only from the folder
                // dialog. The file list is null if the list was cleared.
                ProcessorCommand.Execute(actions,
                    this.finalActionListBox.DataSource as List<string>,
                    this.customFolderPathTextBox.Text,
                    customFolderFilePath,
                    customFolderName
                );
                return;
            } else if (main.MultipleFamiliesChecked()) {
                ProcessorCommand.Execute(actions, this.finalActionListBox.DataSource as List<string>);
                return;
            } else {
                ProcessorCommand.Execute(actions, ProcessorCommand.Application.ActiveUIDocument.Document);
                return;
            }
        }
        /// <summary>
        /// customFolderPathTextBox is left out on purpose and stays disabled, so the path can only
        /// be chosen through the Select button.
        /// </summary>
        public void ToggleSaveInAnotherFolderOptions() {
            this.customFolderNameTextBox.Enabled = this.customFolderCheckBox.Checked;
            this.originalFolderCheckBox.Enabled = this.customFolderCheckBox.Checked;
            this.customSuffixInputTextBox.Enabled = this.customFolderCheckBox.Checked;
            this.customSuffixCheckBox.Enabled = this.customFolderCheckBox.Checked;
            this.customFolderSelectionButton.Enabled = this.customFolderCheckBox.Checked;
        }
        private void SecondaryFolderCheckedChanged(object sender, EventArgs e) {
            ToggleSaveInAnotherFolderOptions();
        }
        private bool IsFileSelected(string file) {
            return this.finalActionListBox.SelectedItems.Contains(file);
        }
        private bool IsActionSelected(ICommand action) {
            return this.actionCommandListBox.SelectedItems.Contains(action);
        }
    }
}
