/*
 * WPF version of the cleaner dialog. A content-type grid is bound to the caller's
 * List<ContentType>, and an elements grid is rebound to the selected type's ElementList. A
 * remove-all check box and per-element check boxes keep the Enabled and RemoveAll flags in step.
 * _internalChange stops the remove-all handlers from rewriting the model while setStateElementGrid
 * loads a selection. Helper code makes one click select a grid cell or row, opens the help file
 * and trims the system menu through user32. OK sets DialogResult to true only after the
 * confirmations, and the caller reads the edited list through ContentTypes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using DataGrid = System.Windows.Controls.DataGrid;
using DataGridCell = System.Windows.Controls.DataGridCell;
using DataGridRow = System.Windows.Controls.DataGridRow;
using DataGridSelectionUnit = System.Windows.Controls.DataGridSelectionUnit;
using WinForms = System.Windows.Forms;

namespace ProjectCleaner
{
  public partial class WindowProjectCleaner : Window
  {
    /// <summary>
    /// While true, ckbRemoveAll_Checked and ckbRemoveAll_Unchecked return early, so the check box
    /// state that setStateElementGrid loads doesn't overwrite the selected type's element flags.
    /// </summary>
    private bool _internalChange = false;

    public WindowProjectCleaner(List<ContentType> contentList)
    {
      InitializeComponent();
      // Binds the caller's own list, so grid edits change the caller's objects.
      this.contentTypesGrid.ItemsSource = contentList;
    }

    public List<ContentType> ContentTypes
    {
      get{return this.contentTypesGrid.ItemsSource as List<ContentType>;}
    }

    /// <summary>
    /// Make selection instead of editing on first click event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void DataGridCell_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      DataGridCell cell = sender as DataGridCell;
      // Cells that are already editing or are read-only get normal click handling, so an edit in
      // progress is not interrupted.
      if (cell != null && !cell.IsEditing && !cell.IsReadOnly)
      {
        if (!cell.IsFocused) cell.Focus();

        DataGrid dataGrid = FindVisualParent<DataGrid>(cell);
        if (dataGrid != null)
        {
          // Clearing first leaves only the clicked target selected: the cell itself with
          // cell-level selection, or else the row found above it in the visual tree.
          dataGrid.SelectedItems.Clear();
          if (dataGrid.SelectionUnit != DataGridSelectionUnit.FullRow)
          {
            if (!cell.IsSelected)
              cell.IsSelected = true;
          }
          else
          {
            DataGridRow row = FindVisualParent<DataGridRow>(cell);
            if (row != null && !row.IsSelected)
            {
              row.IsSelected = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Find parent control of type T.
    /// </summary>
    /// <typeparam name="T">Parent control type</typeparam>
    /// <param name="child">Child</param>
    /// <returns></returns>
    static T FindVisualParent<T>(UIElement child) where T : UIElement
    {
      // The walk starts at child itself, so a child that is already a T is returned. It returns
      // null when it passes the root of the visual tree.
      var parent = child as UIElement;
      while (parent != null)
      {
        var found = parent as T;
        if (found != null)
          return found;
        parent = VisualTreeHelper.GetParent(parent) as UIElement;
      }

      return null;
    }

    void Cancel_Click(object sender, RoutedEventArgs e)
    {
      // false is reported to the caller as not confirmed, so no cleaning follows from it.
      DialogResult = false;
      Close();
    }

    void Save_Click(object sender, RoutedEventArgs e)
    {
      ContentType.Save(this.contentTypesGrid.ItemsSource as List<ContentType>);
      MessageBox.Show(Properties.Resources.MessageParametersSaved);
    }

    void CopyDefaults_Click(object sender, RoutedEventArgs e)
    {
      // The notice only informs; ContentType.Load is called whether or not the parameter file
      // exists.
      if (!File.Exists(ContentType.ParameterFilePath))
        MessageBox.Show("MESSAGE_PLACEHOLDER");
      List<ContentType> contentList = this.contentTypesGrid.ItemsSource as List<ContentType>;
      List<ContentType> defaultList = ContentType.Load();
      ProjectCleanerProcessor.CopyChildDefaults(contentList, defaultList);
      // Items.Refresh re-reads the existing items without rebinding, so only changes
      // CopyChildDefaults makes to objects already in contentList show up.
      this.contentTypesGrid.Items.Refresh();
      this.elementsGrid.Items.Refresh();
    }

    void OK_Click(object sender, RoutedEventArgs e)
    {
      if (MessageBox.Show(Properties.Resources.MessageCleanProject, Properties.Resources.ButtonTextClean, MessageBoxButton.YesNo) == MessageBoxResult.No)
        return;
      foreach(ContentType ct in this.ContentTypes)
      {
        // A further confirmation is asked for each enabled type whose Name equals the project
        // browser resource name; No to any of them leaves the window open.
        if (ct.Enabled &&
          ct.Name == Properties.Resources.ContentTypeName_Project_Browser &&
          MessageBox.Show(Properties.Resources.MessageDeletingViewWarning, Properties.Resources.ButtonTextClean, MessageBoxButton.YesNo) == MessageBoxResult.No)
            return;
      }
      DialogResult = true;
      Close();
    }

    void dgClasses_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      setStateElementGrid();
    }

    /// <summary>
    /// Render selection.
    /// </summary>
    private void setStateElementGrid()
    {
      _internalChange = true;

      // SelectedIndex is -1 when nothing is selected; the element grid, check box and header then
      // keep their previous contents.
      if (this.contentTypesGrid.SelectedIndex > -1)
      {
        List<ContentType> contentList = this.contentTypesGrid.ItemsSource as List<ContentType>;
        
        this.elementsGrid.ItemsSource = null; // to make sure to reload the right values
        this.elementsGrid.ItemsSource = contentList[this.contentTypesGrid.SelectedIndex].ElementList;

        this.removeAllCheckBox.IsChecked = contentList[this.contentTypesGrid.SelectedIndex].RemoveAll;
        this.removeAllCheckBox.Content = Properties.Resources.CheckBoxTextRemoveAll + contentList[this.contentTypesGrid.SelectedIndex].Name + Properties.Resources.CheckBoxTextClose;
        this.elementsGroup.Header = contentList[this.contentTypesGrid.SelectedIndex].Name;
      }

      _internalChange = false;
    }

    void btnHelp_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        string chmFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Resources\Help.chm";
        WinForms.Help.ShowHelp(null, chmFilePath, WinForms.HelpNavigator.TopicId, "HELP_TOPIC_PLACEHOLDER");
      }
      catch { }
    }

    // Remove the last two entries of the system menu
    void WindowCommand_SourceInitialized(object sender, EventArgs e)
    {
      // The native handle exists only once the window has been created, so this work happens on
      // SourceInitialized rather than in the constructor.
      var helper = new WindowInteropHelper(this);
      var windowHandle = helper.Handle;
      // A revert argument of 0 returns the window's own copy of the system menu, which can be
      // modified.
      var value = GetSystemMenu(windowHandle, 0);
      var n = GetMenuItemCount(value);
      // Positions are zero-based and the higher one goes first. With 7 items, position 6 is
      // removed, then 5. Removing 5 first would shift the last item down to 5 and leave position 6
      // out of range.
      RemoveMenu(value, n - 1, (0x400 | 0x0002));
      RemoveMenu(value, n - 2, (0x400 | 0x0002));
      DrawMenuBar(windowHandle);
    }
    [DllImport("user32.dll")]
    private static extern IntPtr GetSystemMenu(IntPtr hWnd, int revert);
    [DllImport("user32.dll")]
    private static extern int GetMenuItemCount(IntPtr hWnd);
    [DllImport("user32.dll")]
    private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);
    [DllImport("user32.dll")]
    private static extern int DrawMenuBar(IntPtr hWnd);

    private void ckbRemoveAll_Checked(object sender, RoutedEventArgs e)
    {
      if (_internalChange) return;

      // RemoveAll is written only when an element list is bound and a type is selected.
      if (this.elementsGrid.ItemsSource != null && this.contentTypesGrid.SelectedIndex > -1)
        (this.contentTypesGrid.ItemsSource as List<ContentType>)[this.contentTypesGrid.SelectedIndex].RemoveAll = true;

      if (this.contentTypesGrid.SelectedIndex > -1 && this.contentTypesGrid.ItemsSource != null)
      {
        // Every element of the type is switched on, and ckbRemoveAll_Unchecked switches them all
        // off, so after a user toggle the element flags match the box.
        foreach (ContentElement e1 in (this.contentTypesGrid.ItemsSource as List<ContentType>)[this.contentTypesGrid.SelectedIndex].ElementList)
          e1.Enabled = true;
        this.elementsGrid.Items.Refresh();
      }
    }

    private void ckbRemoveAll_Unchecked(object sender, RoutedEventArgs e)
    {
      if (_internalChange) return;

      if (this.elementsGrid.ItemsSource != null && this.contentTypesGrid.SelectedIndex > -1)
        (this.contentTypesGrid.ItemsSource as List<ContentType>)[this.contentTypesGrid.SelectedIndex].RemoveAll = false;

      if (this.contentTypesGrid.SelectedIndex > -1 && this.contentTypesGrid.ItemsSource != null)
      {
        foreach (ContentElement e1 in (this.contentTypesGrid.ItemsSource as List<ContentType>)[this.contentTypesGrid.SelectedIndex].ElementList)
          e1.Enabled = false;
        this.elementsGrid.Items.Refresh();
      }
    }

    private void Checkbox_Unchecked(object sender, RoutedEventArgs e)
    {
      // This clears RemoveAll and the remove-all box and then switches off every element in the
      // bound list, not only the one whose box was cleared.
      if (this.contentTypesGrid.ItemsSource != null && this.elementsGrid.ItemsSource != null)
      {
        int index = this.contentTypesGrid.SelectedIndex;
        if (index > -1)
        {
          (this.contentTypesGrid.ItemsSource as List<ContentType>)[index].RemoveAll = false;
          this.removeAllCheckBox.IsChecked = false;
          foreach (ContentElement e1 in this.elementsGrid.ItemsSource as List<ContentElement>)
            e1.Enabled = false;
          this.elementsGrid.Items.Refresh();
        }
      }
    }

    private void ElementCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      // Checking any element switches the selected type on; the refresh makes the type grid's
      // Enabled column show the change.
      int index = this.contentTypesGrid.SelectedIndex;
      if (index > -1)
      {
        (this.contentTypesGrid.ItemsSource as List<ContentType>)[index].Enabled = true;
        this.contentTypesGrid.Items.Refresh();
      }
    }
  }
}
