/*
 * Modal dialog for choosing the sheet that receives a note block, plus indent, line spacing and
 * trailing-period options. The caller checks DialogResult, which Create sets to true and Cancel to
 * false, and then reads the properties.
 */
using System.Collections.Generic;
using System.Windows;
using RevitUtils;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowSelectViewSheet.xaml
    /// </summary>
    public partial class WindowSelectViewSheet : Window
    {
        public WindowSelectViewSheet(List<Element> viewList)
        {
            InitializeComponent();
            // Items are the sheet elements passed in by the caller; the first is preselected, so
            // ViewSheet is non-null whenever any sheet exists.
            viewSheetComboBox.ItemsSource = viewList;
            if (viewSheetComboBox.Items.Count > 0)
            {
                viewSheetComboBox.SelectedIndex = 0;
            }
        }

        public bool AddPeriod
        {
            get
            {
                // IsChecked is a nullable bool, so only an explicit true counts; unchecked or
                // indeterminate gives false.
                if (addPeriodCheckBox.IsChecked == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public int IndentSpaces
        {
            get
            {
                int result = 2;
                int.TryParse(indentTextBox.Text, out result);
                return result;
            }
        }

        public int LineSpaces
        {
            get
            {
                int result = 1;
                int.TryParse(lineSpacesTextBox.Text, out result);
                return result;
            }
        }

        public ViewSheet ViewSheet
        {
            get
            {
                if (viewSheetComboBox.SelectedItem != null)
                {
                    // The cast requires every item passed in to be a ViewSheet and throws
                    // otherwise.
                    return (ViewSheet)viewSheetComboBox.SelectedItem;
                }

                return null;
            }
        }

        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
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
