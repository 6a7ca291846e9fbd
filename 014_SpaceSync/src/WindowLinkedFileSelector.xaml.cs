using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace SpaceSync
{
  public partial class WindowLinkedFileSelector : Window
  {
    public WindowLinkedFileSelector(List<string> linkFileName)
    {
      this.InitializeComponent();
      // The first entry is preselected, so OK always yields a file name.
      linkFileName.ForEach((System.Action<string>) (item => this.CmbLinkedFileSelector.Items.Add((object) item)));
      this.CmbLinkedFileSelector.SelectedIndex = 0;
    }

    public string LinkedFileName { get; set; }

    private void BtnOk_OnClick(object sender, RoutedEventArgs e)
    {
      this.LinkedFileName = this.CmbLinkedFileSelector.SelectedValue.ToString();
      this.Close();
    }

    /// <summary>
    /// Cancel leaves LinkedFileName null.
    /// </summary>
    private void BtnCancle_OnClick(object sender, RoutedEventArgs e) => this.Close();
  }
}
