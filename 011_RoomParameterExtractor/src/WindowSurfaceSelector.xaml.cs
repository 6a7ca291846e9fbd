/*
 * Small modal dialog that lets the user pick which entry of a collected list is written: the
 * first, the last, or all of them joined by commas.
 */
using System.Windows;
using System.Windows.Controls;

using System.Xml.Serialization;



namespace RoomParameterExtractor
{
    public partial class WindowSurfaceSelector : Window
    {
        

        public WindowSurfaceSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With neither the first nor the last radio checked, the result is the comma-delimited
        /// choice.
        /// </summary>
        public string SurfaceType
        {
            get
            {
                if (firstRadio.IsChecked == true) return ParameterMappingContainer.FIRSTINLIST;
                if (lastRadio.IsChecked == true) return ParameterMappingContainer.LASTINLIST;
                return ParameterMappingContainer.COMMADELIMITED;
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
          
            // Only OK sets a true result; closing the window any other way leaves the caller's
            // current value unchanged.
            this.DialogResult = true;
            this.Close();
        }
    }
}
