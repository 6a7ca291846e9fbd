using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SpaceSync
{
  public partial class WindowLinkedFileSelector : Window
  {
#if PLAIN_TWIN
    // The plain twin's members inside #if PLAIN_TWIN repeat members of the XAML-matching part
    // below or name a control no XAML has (CmbLinkedFileSelector), so they stay out of the build.
    public WindowLinkedFileSelector(List<string> linkFileName)
    {
      this.InitializeComponent();
      // The first entry is preselected, so OK always yields a file name.
      linkFileName.ForEach(item => this.CmbLinkedFileSelector.Items.Add(item));
      this.CmbLinkedFileSelector.SelectedIndex = 0;
    }

    public string LinkedFileName { get; set; }

    private void BtnOk_OnClick(object sender, RoutedEventArgs e)
    {
      this.LinkedFileName = this.CmbLinkedFileSelector.SelectedValue.ToString();
      this.Close();
    }

#endif
    /// <summary>
    /// Cancel leaves LinkedFileName null.
    /// </summary>
    private void BtnCancle_OnClick(object sender, RoutedEventArgs e) => this.Close();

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
