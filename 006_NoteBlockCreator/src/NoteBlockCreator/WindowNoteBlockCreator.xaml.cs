/*
 * Hosts the main note block editing window. On open it reads every note block annotation through
 * NoteProcessor, offers to load the annotation family when there are none, and fills a view combo
 * box whose selection decides which containers the grid shows. Selecting a view clears the
 * children and counts of all containers, then rebuilds them for that view only. The create,
 * update, audit and spacing handlers first call SaveToContainers to push grid edits into the
 * symbol parameters, and report exceptions through NoteBlockCommand.ShowErrorDialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RevitUtils;

namespace NoteBlockCreator
{
    /// <summary>
    /// Interaction logic for WindowNoteBlockCreator.xaml
    /// </summary>
    public partial class WindowNoteBlockCreator : Window
    {
        /// <summary>
        /// Entry point into the document, passed to every NoteProcessor call.
        /// </summary>
        private RevitUtils.Application _application;
        /// <summary>
        /// Folder handed to LoadAnnotationFamily when the family has to be loaded.
        /// </summary>
        private string _appPath;
        /// <summary>
        /// All containers for every view, filled once in LoadForm; the grid shows only a per-view
        /// subset built from these.
        /// </summary>
        private List<NoteBlockAnnotationContainer> _noteBlockContainerList;

        public WindowNoteBlockCreator(RevitUtils.Application application, string appPath)
        {
            _application = application;
            _appPath = appPath;

            // Controls must exist before LoadForm fills the combo box.
            InitializeComponent();

            LoadForm();
        }

        private void LoadForm()
        {
            _noteBlockContainerList = NoteProcessor.GetNoteBlockAnnotations(_application);
            // The user is asked to load the family only when the document has no note block
            // annotations and the annotation family is absent.
            if (_noteBlockContainerList.Count == 0 && !NoteProcessor.FamilyExists(_application, CommonGeneral.STR_RevitFamilyNotationName))
            {
                if (System.Windows.MessageBox.Show(CommonGeneral.STR_Note_Question, string.Empty, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    NoteProcessor.LoadAnnotationFamily(_application, _appPath);
                }
            }

            List<string> viewList = new List<string>();
            // The leading empty entry gives the combo box a blank choice and stays first after
            // sorting, so index 1 is the first real view, e.g. ["", "Level 2", "Level 1"] sorts to
            // ["", "Level 1", "Level 2"].
            viewList.Add(string.Empty);
            foreach (NoteBlockAnnotationContainer container in _noteBlockContainerList)
            {
                // Skips duplicates so each view appears once however many containers it holds.
                if (!viewList.Contains(container.ViewName))
                {
                    viewList.Add(container.ViewName);
                }
            }

            viewList.Sort();
            viewComboBox.ItemsSource = viewList;
            if (viewList.Count > 1)
            {
                // Setting the index raises SelectionChanged, which fills the grid for that view;
                // with no views nothing is selected and the grid stays empty.
                viewComboBox.SelectedIndex = 1;
            }
        }

        private void viewComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (viewComboBox.SelectedItem != null)
                {
                    string viewName = (string)viewComboBox.SelectedItem;
                    List<NoteBlockAnnotationContainer> viewContainers = new List<NoteBlockAnnotationContainer>();
                    foreach (NoteBlockAnnotationContainer container in _noteBlockContainerList)
                    {
                        // Children and counts are reset on every container, not just the selected
                        // view's, so groupings from a previously selected view are not written by
                        // SaveToContainers.
                        container.Children.Clear();
                        container.NumberOfOccurences = string.Empty;
                        if (container.ViewName == viewName)
                        {
                            viewContainers.Add(container);
                        }
                    }

                    viewContainers = NoteProcessor.AddChildrenAndCounts(viewContainers);
                    // Orders rows by the alphanumeric token of each Number rather than by plain
                    // string order.
                    viewContainers.Sort((first, second) => StringExtensions.GetAlphaNumericOrderToken(first.Number).CompareTo(StringExtensions.GetAlphaNumericOrderToken(second.Number)));
                    noteBlockGrid.ItemsSource = viewContainers;
                    // Makes the grid re-read its row values.
                    noteBlockGrid.Items.Refresh();
                }
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Saves edits, asks the user for a sheet and spacing options, places a note block built
        /// from the grid rows, then lets the user pick a text type for the new note.
        /// </summary>
        private void createButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveToContainers();
                List<Element> viewSheets = NoteProcessor.GetViewSheets(_application);
                // With no sheet there is nowhere to place the block, so the handler stops after
                // the message.
                if (viewSheets.Count == 0)
                {
                    System.Windows.MessageBox.Show(StringResolver.av(1655320466));
                    return;
                }

                WindowSelectViewSheet selectWindow = new WindowSelectViewSheet(viewSheets);
                selectWindow.ShowDialog();
                // Continues only when a sheet is selected and the dialog was not cancelled.
                if (selectWindow.ViewSheet != null && selectWindow.DialogResult != false)
                {
                    // ItemsSource stays null until a view has been selected.
                    if (noteBlockGrid.ItemsSource != null)
                    {
                        // The cast holds because viewComboBox_SelectionChanged assigns a List as
                        // the grid source.
                        TextNote note = NoteProcessor.AddNoteBlock(_application, selectWindow.ViewSheet, (List<NoteBlockAnnotationContainer>)noteBlockGrid.ItemsSource, selectWindow.IndentSpaces, selectWindow.LineSpaces, selectWindow.AddPeriod);
                        if (note != null)
                        {
                            WindowFontSelection fontWindow = new WindowFontSelection(note);
                            fontWindow.ShowDialog();
                            System.Windows.MessageBox.Show(StringResolver.av(1655320445));
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(StringResolver.av(1655320387));
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(StringResolver.av(1655320335));
                }
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Writes edits back and closes; with no view loaded there is nothing to save.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (noteBlockGrid.ItemsSource == null)
            {
                Close();
                return;
            }

            SaveToContainers();
            Close();
        }

        /// <summary>
        /// Writes each container's Number and Note to its symbol parameters, then gives each child
        /// symbol the master's number and an empty note, so only the master carries the note text.
        /// Children exist only for containers of the view last selected.
        /// </summary>
        private void SaveToContainers()
        {
            foreach (NoteBlockAnnotationContainer masterContainer in _noteBlockContainerList)
            {
                masterContainer.Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNumber).Set(masterContainer.Number);
                masterContainer.Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNote).Set(masterContainer.Note);
                foreach (NoteBlockAnnotationContainer container in masterContainer.Children)
                {
                    // A child that shares the master's symbol Id is skipped, so the master's note
                    // is not cleared.
                    if (masterContainer.Symbol.Id != container.Symbol.Id)
                    {
                        container.Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNumber).Set(masterContainer.Number);
                        container.Symbol.get_Parameter(CommonGeneral.STR_RevitParameterNameNoteBlockNote).Set(string.Empty);
                    }
                }
            }
        }

        private void btnLoadFamily_Click(object sender, RoutedEventArgs e)
        {
            // A true result shows the loaded message, false the already-loaded message.
            if (NoteProcessor.LoadAnnotationFamily(_application, _appPath))
            {
                System.Windows.MessageBox.Show(CommonGeneral.MESSAGE_NoteAnnotationFamilyLoaded);
            }
            else
            {
                System.Windows.MessageBox.Show(CommonGeneral.MESSAGE_NoteAnnotationFamilyAlreadyLoaded);
            }
        }

        private void btnUpdateExistingNoteBlocks_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Saving first lets the existing blocks pick up unsaved grid edits.
                SaveToContainers();
                NoteProcessor.UpdateExistingNoteBlocks(_application, _noteBlockContainerList);
                System.Windows.MessageBox.Show(CommonGeneral.MESSAGE_SuccessfullyUpdatedExistingNoteBlocks);
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }

        private void auditButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveToContainers();
                // The audit covers every container, not only the view currently shown.
                WindowAudit auditWindow = new WindowAudit(NoteProcessor.AuditProject(_noteBlockContainerList));
                auditWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The help path is the assembly's folder joined with the help directory constant;
                // any failure while opening help is ignored.
                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + CommonGeneral.HELP_DIRECTORY_INDIVIDUAL;
                Help.ShowHelp(null, path, HelpNavigator.TopicId, CommonGeneral.HELP_TOPICNUMBER_INDIVIDUAL_NOTE_BLOCKS);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Copies each row's Number to its children and blanks their Note in memory, matching what
        /// SaveToContainers writes to the parameters.
        /// </summary>
        private void noteBlockGrid_RowEditEnding(object sender, System.Windows.Controls.DataGridRowEditEndingEventArgs e)
        {
            try
            {
                List<NoteBlockAnnotationContainer> list = (List<NoteBlockAnnotationContainer>)noteBlockGrid.ItemsSource;
                foreach (NoteBlockAnnotationContainer container in list)
                {
                    foreach (NoteBlockAnnotationContainer nextContainer in container.Children)
                    {
                        nextContainer.Number = container.Number;
                        nextContainer.Note = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }

        private void btnUpdateSpacing_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Saves first, then hands all containers to UpdateNoteBlockSpacing.
                SaveToContainers();
                NoteProcessor.UpdateNoteBlockSpacing(_application, _noteBlockContainerList);
            }
            catch (Exception ex)
            {
                NoteBlockCommand.ShowErrorDialog(ex);
            }
        }
    }
}
