/*
 * Lets the user adjust the indent and line spacing of existing note block texts one key at a time.
 * For the selected key it measures the current indent and line breaks from the note text, or from
 * an unsaved edit, and shows them as numbers. A preview is rendered by substituting placeholders
 * in a template text. Edits are kept per key and written to the TextNote objects only when OK is
 * pressed; Cancel discards them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RevitUtils;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowUpdateSpacing.xaml
    /// </summary>
    public partial class WindowUpdateSpacing : Window
    {
        /// <summary>
        /// Template text for the selected key, containing the indent and line-break placeholders.
        /// </summary>
        private string _defaultText;
        private Dictionary<string, string> _levelNoteTextDict;
        /// <summary>
        /// Unsaved preview texts per key; SetPreview reads from here before the note's current
        /// text, so switching keys keeps earlier edits.
        /// </summary>
        private Dictionary<string, string> _levelNoteTextDictChanges = new Dictionary<string, string>();
        private Dictionary<string, TextNote> _levelNoteDict;
        /// <summary>
        /// True while SetPreview fills the text boxes, so the TextChanged handlers this triggers do
        /// not record a change.
        /// </summary>
        private bool _settingPreview;

        public WindowUpdateSpacing(Dictionary<string, string> levelNoteTextDict, Dictionary<string, TextNote> levelNoteDict)
        {
            _levelNoteTextDict = levelNoteTextDict;
            _levelNoteDict = levelNoteDict;
            InitializeComponent();
            List<string> list = new List<string>();
            // Keys come from levelNoteDict, and levelNoteTextDict must hold the same keys or the
            // lookup in SetPreview throws.
            foreach (string key in levelNoteDict.Keys)
            {
                list.Add(key);
            }

            levelComboBox.ItemsSource = list;
            if (list.Count > 0)
            {
                levelComboBox.SelectedIndex = 0;
            }
        }

        private void levelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SetPreview();
        }

        private void SetPreview()
        {
            if (levelComboBox.SelectedItem != null)
            {
                string viewName = (string)levelComboBox.SelectedItem;
                string noteText;
                if (_levelNoteTextDictChanges.ContainsKey(viewName))
                {
                    noteText = _levelNoteTextDictChanges[viewName];
                }
                else
                {
                    noteText = _levelNoteDict[viewName].Text;
                }

                _defaultText = _levelNoteTextDict[viewName];

                string indentStr = NoteProcessor.GetSpaceString(noteText);
                string newLineStr = NoteProcessor.GetNewLineString(noteText);

                // Update text boxes
                _settingPreview = true;
                indentTextBox.Text = indentStr.Length.ToString();
                // Each line break counts as two characters, the length of the Environment.NewLine
                // that UpdateWindow appends on Windows; e.g. 4 characters show as 2 lines.
                lineTextBox.Text = (newLineStr.Length / 2).ToString();
                _settingPreview = false;

                // Update preview
                previewText.Text = _defaultText.Replace(CommonGeneral.STR_NoteIndentSpaces, indentStr).Replace(CommonGeneral.STR_NoteLineBreaks, newLineStr);
            }
        }

        private void indentTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateWindow();
        }

        private void lineTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateWindow();
        }

        private void UpdateWindow()
        {
            // TextChanged can fire while InitializeComponent is still creating controls, before
            // the combo box and the other boxes exist.
            if (levelComboBox == null)
            {
                return;
            }

            if (indentTextBox != null && lineTextBox != null && _defaultText != null)
            {
                int numSpaces;
                int numLines;
                // Non-numeric input leaves the preview unchanged. For example, inputs 3 and 2
                // append the resolved indent piece three times and Environment.NewLine twice.
                if (int.TryParse(indentTextBox.Text, out numSpaces) && int.TryParse(lineTextBox.Text, out numLines))
                {
                    string indent1 = string.Empty;
                    string indent2 = string.Empty;
                    for (int n = 0; n < numSpaces; n++)
                    {
                        indent1 += StringResolver.av(1655319076);
                    }

                    for (int l = 0; l < numLines; l++)
                    {
                        indent2 += System.Environment.NewLine;
                    }

                    previewText.Text = _defaultText.Replace(CommonGeneral.STR_NoteIndentSpaces, indent1).Replace(CommonGeneral.STR_NoteLineBreaks, indent2);
                }
            }

            // Whatever preview text is showing is stored as the key's pending change, even when
            // the inputs did not parse.
            if (!_settingPreview && levelComboBox.SelectedItem != null)
            {
                string viewName = (string)levelComboBox.SelectedItem;
                _levelNoteTextDictChanges[viewName] = previewText.Text;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            foreach (string viewName in _levelNoteTextDictChanges.Keys)
            {
                // Only keys the user edited are written back to their notes.
                _levelNoteDict[viewName].Text = _levelNoteTextDictChanges[viewName];
            }

            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
