/*
 * A WPF dialog offers three radio choices: current selection, a named level, or all. The caller
 * reads each choice's checked state through properties after the dialog closes. OK and Cancel set
 * the dialog result, and Help opens a compiled help topic.
 */
using System.Windows;
using System.IO;
using System.Reflection;

using System.Windows.Controls;

// Benötigt Hilfedatei
using System.Windows.Forms;

using SpaceSync.Localization;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowRoomSync.xaml
    /// </summary>
    public partial class WindowRoomSync : Window
    {
        public WindowRoomSync(string levelName)
        {
            InitializeComponent();
            // The localized prefix and the level name are joined with nothing added between them.
            this.LevelSelectRadio.Content = Strings.WindowSpaceSynchronize_AllOn + levelName;
        }

        /// <summary>
        /// This is the radio's nullable IsChecked state, which the caller should read once
        /// ShowDialog has returned true.
        /// </summary>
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

        private void Button_Ok_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns this value to the caller, so the window must have been opened
            // modally.
            this.DialogResult = true;
            this.Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Button_Help_Click(object sender, RoutedEventArgs e)
        {
            // The help file path climbs three folders up from the assembly's directory. Any
            // exception, including one from a missing file, is swallowed, so the dialog stays
            // open.
            try
            {
                // Pfad den Système
                string helpFile = Path.GetDirectoryName
                    (Assembly.GetExecutingAssembly().Location) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.Topic, "RoomsSync.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
    }
}
