using System.Windows;

namespace SpaceSync
{
    public partial class WindowSyncType : Window
    {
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
    }
}
