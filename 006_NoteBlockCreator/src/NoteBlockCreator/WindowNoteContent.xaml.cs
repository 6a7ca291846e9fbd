/*
 * Shows an old and a new note text side by side and records which of four answers the user picked:
 * Yes, No, Yes to all or No to all. The caller reads NoteUpdateValue and the possibly edited
 * NoteText after the window closes.
 */
using System.Windows;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowNoteContent.xaml
    /// </summary>
    public partial class WindowNoteContent : Window
    {
        /// <summary>
        /// Keeps the enum's default value if the window is closed without pressing a button.
        /// </summary>
        private NoteUpdateValue _updateValue;

        public WindowNoteContent(string note1, string note2)
        {
            InitializeComponent();
            titleLabel.Content = CommonGeneral.FORM_CONTENT_MAIN_MESSAGE;

            newNoteText.Text = note2;
            oldNoteText.Text = note1;
        }

        /// <summary>
        /// Reads and writes the editable new-note box, so edits made in the window are returned to
        /// the caller.
        /// </summary>
        public string NoteText
        {
            get
            {
                return newNoteText.Text;
            }
            set
            {
                newNoteText.Text = value;
            }
        }

        public NoteUpdateValue NoteUpdateValue
        {
            get
            {
                return _updateValue;
            }
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            _updateValue = NoteUpdateValue.No;
            Close();
        }

        private void btnNoToAll_Click(object sender, RoutedEventArgs e)
        {
            _updateValue = NoteUpdateValue.NoToAll;
            Close();
        }

        private void btnYesToAll_Click(object sender, RoutedEventArgs e)
        {
            _updateValue = NoteUpdateValue.YesToAll;
            Close();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            _updateValue = NoteUpdateValue.Yes;
            Close();
        }
    }
}
