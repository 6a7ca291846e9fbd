using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SpaceSync
{
  public partial class WindowSpaceSynchronize : Window
  {
    public WindowSpaceSynchronize(
      string displayName,
      List<string> phaseName,
      int count,
      string AppPatth,
      string currentPhasename)
    {
      this.InitializeComponent();
      this.Title = displayName;
      this.Header.Content = (object) ("  You have " + count.ToString() + " spaces selected");
      this.AppPath = AppPatth;
      this.Logo.Source = (ImageSource) new BitmapImage(new Uri(Path.Combine(this.AppPath, "SpaceSync_32.png"), UriKind.Absolute));
      phaseName.ForEach((System.Action<string>) (item => this.CmbPhase.Items.Add((object) item)));
      this.CmbPhase.SelectedValue = (object) currentPhasename;
    }

    /// <summary>
    /// Hides Window.DialogResult so closing never throws; it stays null when the window is closed
    /// without a button.
    /// </summary>
    public new bool? DialogResult { get; set; }

    public bool? SelectSpace { get; set; }

    public bool? CurrentSelection { get; set; }

    public bool? LevelSelect { get; set; }

    public bool? AllSelect { get; set; }

    public string AppPath { get; private set; }

    public string Phase { get; set; }

    private void BtnCancelOkSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = new bool?(true);
      // Cancel reads the phase too, so with no phase selected both buttons throw on SelectedValue.
      this.Phase = this.CmbPhase.SelectedValue.ToString();
      this.Close();
    }

    private void BtnCancelCancleSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = new bool?(false);
      this.Phase = this.CmbPhase.SelectedValue.ToString();
      this.Close();
    }

    /// <summary>
    /// The radio handlers keep exactly one of the three scope flags true.
    /// </summary>
    private void RdoSelectedSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.CurrentSelection = new bool?(false);
      this.CurrentSelection = new bool?(true);
      this.LevelSelect = new bool?(false);
      this.AllSelect = new bool?(false);
    }

    private void RdoLevelSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.CurrentSelection = new bool?(false);
      this.CurrentSelection = new bool?(false);
      this.LevelSelect = new bool?(true);
      this.AllSelect = new bool?(false);
    }

    private void RdoAllSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.CurrentSelection = new bool?(false);
      this.CurrentSelection = new bool?(false);
      this.LevelSelect = new bool?(false);
      this.AllSelect = new bool?(true);
    }
  }
}
