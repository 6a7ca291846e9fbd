using System.Windows;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowPleaseWait.xaml
    /// </summary>
    public partial class WindowPleaseWait : Window
    {
        /// <summary>
        /// Message-only window with no logic of its own.
        /// </summary>
        public WindowPleaseWait()
        {
            InitializeComponent();
        }
    }
}
