/*
 * Lists audit errors in a grid, with a "Found N" count label and a button that closes the window.
 * Any failure during setup goes to NoteBlockCommand.ShowErrorDialog, and the window then closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NoteBlockCreator
{
  /// <summary>
  /// Interaction logic for WindowAudit.xaml
  /// </summary>
  public partial class WindowAudit : Window
  {
    public WindowAudit(List<ErrorContainer> errorList)
    {
      try
      {
        InitializeComponent();

        ErrorGrid.ItemsSource = errorList;
        ErrorGrid.Items.Refresh();

        CountLabel.Content = "Found " + errorList.Count.ToString();
      }
      catch(Exception ex)
      {
        NoteBlockCommand.ShowErrorDialog(ex);
        this.Close();
      }
    }

    private void CloseButton_Click(object sender, RoutedEventArgs e)
    {
      this.Close();
    }
  }
}
