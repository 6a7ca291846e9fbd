using System.Collections.Generic;
using System.Windows;

namespace SpaceSync
{
    public partial class WindowLinkedFileSelector : Window
    {
        public WindowLinkedFileSelector(List<string> linkedFileList)
        {
            InitializeComponent();
            FileComboBox.ItemsSource = linkedFileList;
            // Preselects the first entry, so the list must be non-empty for LinkedFileName to
            // index it.
            FileComboBox.SelectedIndex = 0;
        }

        public string LinkedFileName => ((List<string>)FileComboBox.ItemsSource)[FileComboBox.SelectedIndex];

        private void Button_Ok_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
