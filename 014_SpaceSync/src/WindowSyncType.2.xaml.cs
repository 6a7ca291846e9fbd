using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Reflection;

// Benötigt Hilfedatei
using System.Windows.Forms;



using SpaceSync.l;

namespace SpaceSync
{
    /// <summary>
    /// Interaction logic for WindowSyncType.xaml
    /// </summary>
    public partial class WindowSyncType : Window
    {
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
                    (Assembly.GetExecutingAssembly().CodeBase) + @"\..\..\..\Hilfe\Hilfe.chm";
                Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, "RoomSyncType.htm");
            }
            catch
            {
                // do nothing
                return;
            }
        }
    }
}
