using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Reflection;

// Benötigt Hilfedatei
using System.Windows.Forms;



using SpaceSync.Localization;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowSyncType.xaml
    /// </summary>
    public partial class WindowSyncType : Window
    {
#if PLAIN_TWIN
        // The plain twin's members repeat the ones below or name handlers no XAML has, so they stay
        // out of the build.
        /// <summary>
        /// Null means the window was closed without choosing rooms or spaces.
        /// </summary>
        public new bool? DialogResult { get; set; }

        public bool SpaceSelected { get; set; }

        public WindowSyncType() => this.InitializeComponent();

        private void BtnSpaces_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = new bool?(true);
            this.SpaceSelected = true;
            this.Close();
        }

        private void BtnRooms_OnClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = new bool?(true);
            this.SpaceSelected = false;
            this.Close();
        }
#endif

        // Konstruktor
        public WindowSyncType()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IsChecked is nullable, so a null value counts as false. Both radio buttons share one
        /// group, so false means the rooms option is checked.
        /// </summary>
        public bool SpaceSelected
        {
            get
            {
                bool yes = true;

                if (SpaceRadio.IsChecked == yes)
                {
                    return true;
                } else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Button OK wählen
        /// </summary>
        private void Button_Ok_Click(Object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Button Abbrechen wählen
        /// </summary>
        private void Button_Cancel_Click(Object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Button Hilfe wählen
        /// </summary>
        private void Button_Help_Click(object sender, RoutedEventArgs e)
        {
            // Opens topic RoomSyncType.htm in the help file three folders above the assembly's
            // folder. Any exception is swallowed, so a missing file leaves the dialog as it was.
            try
            {
                // Pfad den Système
                string helpFile = Path.GetDirectoryName
                    (Assembly.GetExecutingAssembly().Location) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.Topic, "RoomSyncType.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
    }
}
