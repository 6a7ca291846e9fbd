/*
 * Opens a window showing the execution log. Each occurrence of the success indicator is coloured
 * green and each occurrence of the failure indicator red. Closing the window clears
 * ProcessorCommand's log.
 */
using FamilyProcessor.Commands;
using System.Drawing;
using System.Windows.Forms;

namespace FamilyProcessor.Forms.SaveAndShareForms {
    public partial class ResultForm : Form {
        public ResultForm(string logText) {
            this.InitializeComponent();
            this.resultTextBox.Text = logText;
            this.FindColorsInTextboxToColorize(Globals.SUCCESSFUL_ACTION_INDICATOR, Color.Green);
            this.FindColorsInTextboxToColorize(Globals.FAILED_ACTION_INDICATOR, Color.Red);
        }
        private void FindColorsInTextboxToColorize(string toFind, Color color) {
            if (this.resultTextBox.Text.Contains(toFind)) {
                int index = -1;
                int selectStart = resultTextBox.SelectionStart;
                // Each search starts one character past the last hit, so overlapping occurrences
                // are found too.
                while ((index = this.resultTextBox.Text.IndexOf(toFind, index + 1)) != -1) {
                    this.resultTextBox.Select(index, toFind.Length);
                    this.resultTextBox.SelectionColor = color;
                    // Moves the caret back to where it was and sets the colour to black, so text
                    // typed later isn't coloured.
                    this.resultTextBox.Select(selectStart, 0);
                    this.resultTextBox.SelectionColor = Color.Black;
                }
            }
        }
        private void ResultForm_FormClosed(object sender, FormClosedEventArgs e) {
            // The OK button also passes through here, since it calls Close.
            ProcessorCommand.ClearLog();
        }
        private void okButton_Click(object sender, System.EventArgs e) {
            this.Close();
        }
    }
}
