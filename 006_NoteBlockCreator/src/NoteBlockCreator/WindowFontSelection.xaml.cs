using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RevitUtils;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowFontSelection.xaml
    /// </summary>
    public partial class WindowFontSelection : Window
    {
        #region Private Variables
        TextNote basicTextNote;
        List<Element> fonts;
        List<string> menuList;
        #endregion

        /// <summary>
        /// Construct the Window and Event Handlers
        /// </summary>
        /// <param name="note"></param>
        public WindowFontSelection(TextNote note)
        {
            try
            {
                basicTextNote = note;
                InitializeComponent();

                getTextNoteTypeTable();
            }
            catch (Exception exc)
            {
                NoteBlockCommand.ShowErrorDialog(exc);
                // Calling Close inside the constructor runs before the window is ever shown.
                this.Close();
            }
        }

        #region Helper Functions
        /// <summary>
        /// Get the text note type names for the dropdown menu.
        /// </summary>
        private void getTextNoteTypeTable()
        {
            // Add Available Text Note Types to the List and select the first one
            fonts = new List<Element>();
            menuList = new List<string>();
            foreach (Element elem in ((Element)basicTextNote).SimilarObjectTypes)
            {
                fonts.Add(elem);
                menuList.Add(elem.Name);
            }
            // With no similar types the combo box gets no items, so OK finds no selection and just
            // closes.
            if (menuList.Count > 0)
            {
                // Sorting only reorders the display names; fonts keeps the original order, which
                // is why the selection is matched back by name, not by index.
                menuList.Sort();
                TypeComboBox.ItemsSource = menuList;
                TypeComboBox.SelectedIndex = 0;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Apply the selected Text Note Type and Close Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Blank names are skipped so an empty entry never gets matched against the type
                // list.
                if (TypeComboBox.SelectedItem != null && TypeComboBox.SelectedItem.ToString() != string.Empty)
                {
                    // Retrieve the Selected Text Note Type and assign it to the Text Note
                    foreach (Element elem in fonts)
                    {
                        if (elem.Name == TypeComboBox.SelectedItem.ToString())
                        {
                            // Every element whose name equals the selection is applied in turn, so
                            // when two types share a name the last one in SimilarObjectTypes order
                            // wins.
                            basicTextNote.TextNoteType = new TextNoteType(elem.RevitElement);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is shown but the window still closes below, and the note keeps its
                // previous type.
                NoteBlockCommand.ShowErrorDialog(exc);
            }

            this.Close();
        }

        /// <summary>
        /// Close Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
