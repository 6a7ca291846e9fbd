using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;

using System.Windows.Controls;
using System.Windows.Documents;

// Benötigt Hilfedatei
using System.Windows.Forms;

using SpaceSync.Localization;

namespace SpaceSync
{
  /// <summary>
  /// Interaction logic for WindowSpaceSynchronize.xaml
  /// </summary>
  public partial class WindowSpaceSynchronize : Window
  {
#if PLAIN_TWIN
    // The plain twin's members inside #if PLAIN_TWIN repeat members of the XAML-matching part
    // below or name controls no XAML has (Header, Logo, CmbPhase), so they stay out of the build.
    public WindowSpaceSynchronize(
      string displayName,
      List<string> phaseName,
      int count,
      string AppPatth,
      string currentPhasename)
    {
      this.InitializeComponent();
      this.Title = displayName;
      this.Header.Content = "  You have " + count.ToString() + " spaces selected";
      this.AppPath = AppPatth;
      this.Logo.Source = new BitmapImage(new Uri(Path.Combine(this.AppPath, "SpaceSync_32.png"), UriKind.Absolute));
      phaseName.ForEach(item => this.CmbPhase.Items.Add(item));
      this.CmbPhase.SelectedValue = currentPhasename;
    }

    /// <summary>
    /// Hides Window.DialogResult so closing never throws; it stays null when the window is closed
    /// without a button.
    /// </summary>
    public new bool? DialogResult { get; set; }

#endif
    public bool? SelectSpace { get; set; }

#if PLAIN_TWIN
    public bool? CurrentSelection { get; set; }

    public bool? LevelSelect { get; set; }

    public bool? AllSelect { get; set; }

#endif
    public string AppPath { get; private set; }

#if PLAIN_TWIN
    public string Phase { get; set; }

    private void BtnCancelOkSyncSpace_OnClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = new bool?(true);
      // Cancel reads the phase too; with no phase selected it throws on SelectedValue.
      this.Phase = this.CmbPhase.SelectedValue?.ToString();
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
#endif

        string helpFile;

        /// <summary>
        /// numSelectedSpaces fills the selection label and disables that option at zero.
        /// currentPhase preselects a phase when it is found in phaseList.
        /// </summary>
        public WindowSpaceSynchronize(string levelName,
            List<String> phaseList, int numSelectedSpaces,
            string appPath, string currentPhase)
        {
            InitializeComponent();
            this.LevelSelectRadio.Content = Strings.WindowSpaceSynchronize_AllOn + levelName;
            // Appends the count and a closing parenthesis. For example, 3 adds "3)" to the
            // resource text.
            this.CurrentSelectRadio.Content = Strings.WindowSpaceSynchronize_Selected + numSelectedSpaces.ToString() + @")";
            if (numSelectedSpaces == 0)
            {
                CurrentSelectRadio.IsEnabled = false;
            }

            // Each entry shows and returns the same phase string.
            foreach (string phase in phaseList)
            {
                PhaseEntry phaseItem = new PhaseEntry
                {
                    Name = phase,
                    FromRoom = phase
                };
                this.PhaseComboBox.Items.Add(phaseItem);
            }
            // The first phase is the default unless currentPhase is found below. An empty
            // phaseList leaves nothing selected, and Phase returns null.
            this.PhaseComboBox.SelectedIndex = 0;

            this.helpFile = appPath;
            // Entries were added in phaseList order, so a list index is also a combo index. With
            // duplicate names, IndexOf returns the first match.
            foreach (string phase in phaseList)
            {
                if (phase == currentPhase)
                {
                    PhaseComboBox.SelectedIndex = phaseList.IndexOf(phase);
                }
            }
        }

        public bool? CurrentSelection
        {
            get
            {
                return CurrentSelectRadio.IsChecked;
            }
        }

        public bool? LevelSelect
        {
            get
            {
                return LevelSelectRadio.IsChecked;
            }
        }

        public bool? AllSelect
        {
            get
            {
                return AllSelectRadio.IsChecked;
            }
        }

        /// <summary>
        /// Null when no phase is selected.
        /// </summary>
        public string Phase
        {
            get
            {
                if (PhaseComboBox.SelectedItem != null)
                {
                    return (string)((PhaseEntry)PhaseComboBox.SelectedItem).FromRoom;
                }
                return null;
            }
        }

        private void Button_Ok_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Separates the shown text from the value that Phase returns. FromRoom always holds a
        /// string here, which is why the cast in Phase succeeds.
        /// </summary>
        private sealed class PhaseEntry
        {
            public string Name { get; set; }
            public object FromRoom { get; set; }
            public override string ToString()
            {
                return Name;
            }
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Opens topic RoomProperties.htm. Any exception, such as from a missing help file, is
        /// swallowed.
        /// </summary>
        private void Button_Help_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Pfad den Système
                string helpFile = Path.GetDirectoryName
                    (Assembly.GetExecutingAssembly().Location) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.Topic, "RoomProperties.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
  }
}
