/*
 * A WPF dialog that gathers the settings for copying rooms and spaces between phases: a source
 * phase, the levels to include and four option flags. The constructor calls RefreshDialog, which
 * fills the phase combo box with every phase except the active view's phase and selects the first
 * entry. That selection raises ComboBox_SelectionChanged, which lists each level holding a room or
 * space in the chosen phase and selects them all; the level selection then decides whether OK is
 * enabled. btnOk_Click copies the choices into SelectedLevels, FromPhase and ToPhase, which stay
 * null until OK succeeds.
 */
using RevitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.XPath;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = System.Windows.MessageBox;


namespace RoomPhaseCopy
{
	/// <summary>
	/// Interaction logic for WindowRoomPhaseCopy.xaml
	/// </summary>
	public partial class WindowRoomPhaseCopy
    {
        /// <summary>
        /// The directory is resolved once from the executing assembly's location and then cached in
        /// a static field shared by all instances.
        /// </summary>
        static string apppath; public static string AppPath
        {
            get
            {
                if (apppath == null)
                {
                    apppath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return apppath;
            }
        }
        readonly RevitUtils.Application _application;

        /// <summary>
        /// Written only by btnOk_Click, so callers should read it only after the dialog returns
        /// true.
        /// </summary>
        ElementId[] _selectedLevels; public ElementId[] SelectedLevels
        {
            get
            {
                return _selectedLevels;
            }
            private set
            {
                _selectedLevels = value;
            }
        }
        /// <summary>
        /// btnOk_Click assigns the backing field directly and then sets Value through this getter.
        /// </summary>
        ElementId _fromPhase; public ElementId FromPhase
        {
            get
            {
                return _fromPhase;
            }
            private set
            {
                _fromPhase = value;
            }
        }
        ElementId _toPhase; public ElementId ToPhase
        {
            get
            {
                return _toPhase;
            }
            private set
            {
                _toPhase = value;
            }
        }
        /// <summary>
        /// IsChecked is a nullable bool, so an unchecked or indeterminate box both read as false;
        /// the three flags below follow the same rule.
        /// </summary>
        public bool UpdateParameters
        {
            get
            {
                return updateParametersCheckBox.IsChecked == true;
            }
        }

        public bool CreateTags
        {
            get
            {
                return createTagsCheckBox.IsChecked == true;
            }
        }

        public bool CopyRooms
        {
            get
            {
                return copyRoomsCheckBox.IsChecked == true;
            }
        }
        public bool CopySpaces
        {
            get
            {
                return copySpacesCheckBox.IsChecked == true;
            }
        }

        /// <summary>
        /// Assign _application before RefreshDialog, because RefreshDialog's SelectedIndex change
        /// fires ComboBox_SelectionChanged, which reads _application and the controls created by
        /// InitializeComponent.
        /// </summary>
        public WindowRoomPhaseCopy(RevitUtils.Application application)
        {
            InitializeComponent();

            _application = application;

            RefreshDialog();
        }
        private void RefreshDialog()
        {
            try
            {
                List<RevitUtils.Element> Phases = _application.ActiveDocument.get_Elements(typeof(Phase));
                // One phase belongs to the active view, so at least one other phase is needed as
                // the source; the exception goes to the catch below.
                if (Phases.Count < 2) throw new Exception(AppLanguage.GetSentence("dialogNeedMorePhases"));



                Phase currentPhase = null;
                // The parameter is looked up by a localized name; if the view lacks it, the result
                // is null and no phase is excluded from the list.
                Parameter phase = ((RevitUtils.Element)_application.ActiveDocument.ActiveView).get_Parameter(AppLanguage.GetSentence("parameterPhaseName"));

                if (phase != null)
                {
                    ElementId fromtoPhaseId = (ElementId)phase.AsElementId();
                    currentPhase = (Phase)(object)_application.ActiveDocument.get_Element(fromtoPhaseId);

                    currentPhaseText.Text = currentPhase.Name;
                }

                foreach (Phase item in Phases)
                {
                    // Phases are matched by name, so any phase whose name equals the current
                    // phase's name is left out.
                    if (currentPhase == null || item.Name != currentPhase.Name)
                    {
                        // Tag keeps the phase Id so later handlers can rebuild an ElementId from
                        // the selected item.
                        ComboBoxItem cboxitem = new ComboBoxItem
                        {
                            Content = item.Name,
                            Tag = item.Id
                        };

                        phaseComboBox.Items.Add(cboxitem);
                    }
                }
                phaseComboBox.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // The dialog stays open after this message, holding whatever had been filled in
                // before the failure.
                RoomPhaseCopyController.ShowErrorDialog(ex);
                MessageBox.Show(AppLanguage.GetSentence("dialogImpossibleToContinue"));

                return;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<ElementId> selectedLevels = new List<ElementId>();
                foreach (ListBoxItem item in levelListBox.SelectedItems)
                {
                    // Each tag is unboxed to int and wrapped in a new ElementId rather than
                    // reused.
                    ElementId elementId = new ElementId();
                    elementId.Value = (int)item.Tag;
                    selectedLevels.Add(elementId);
                }
                SelectedLevels = selectedLevels.ToArray();
                _fromPhase = new ElementId();
                FromPhase.Value = ((int)((ComboBoxItem)phaseComboBox.SelectedItem).Tag);
                // The target phase is read again from the active view at confirmation time, not
                // taken from RefreshDialog.
                _toPhase = ((RevitUtils.Element)_application.ActiveDocument.ActiveView).get_Parameter(AppLanguage.GetSentence("parameterPhaseName")).AsElementId();
                // Set last, so a failure above closes the dialog as cancelled.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                // DialogResult stays unset here, so the caller sees the dialog as cancelled.
                RoomPhaseCopyController.ShowErrorDialog(ex);
                this.Close();
                return;
            }

            this.Close();
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Clearing first keeps levels from an earlier phase choice from piling up.
                levelListBox.Items.Clear();

                ElementId phaseId = new ElementId(); phaseId.Value = ((int)((ComboBoxItem)phaseComboBox.SelectedItem).Tag);
                List<Level> getLevels = new List<Level>();
                foreach (Room currentRoom in _application.ActiveDocument.get_Elements(typeof(Room)))
                {
                    // A level is added once, on its first matching room; for example, three rooms
                    // on one level and one on another give two entries.
                    if (currentRoom.Level != null && !getLevels.Any(x => x.Id == currentRoom.Level.Id)
                        && (phaseId.Value == currentRoom.get_Parameter(AppLanguage.GetSentence("parameterPhaseName")).AsElementId().Value))
                        getLevels.Add(currentRoom.Level);
                }

                // Spaces feed the same list, so a level holding both rooms and spaces appears only
                // once.
                foreach (Space currentSpace in _application.ActiveDocument.get_Elements(typeof(Space)))
                {
                    if (currentSpace.Level != null && !getLevels.Any(x => x.Id == currentSpace.Level.Id)
                        && (phaseId.Value == currentSpace.get_Parameter(AppLanguage.GetSentence("parameterPhaseName")).AsElementId().Value))
                        getLevels.Add(currentSpace.Level);
                }

                foreach (var item in getLevels)
                {
                    ListBoxItem itemtoadd = new ListBoxItem
                    {
                        Content = item.Name,
                        Tag = item.Id
                    };
                    levelListBox.Items.Add(itemtoadd);
                }
                // Selecting all raises ListLevels_SelectionChanged, which enables OK whenever at
                // least one level is listed.
                levelListBox.SelectAll();
            }
            catch (Exception ex)
            {
                RoomPhaseCopyController.ShowErrorDialog(ex);
            }
        }

        private void ListLevels_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // OK stays disabled while no level is selected.
                okButton.IsEnabled = (levelListBox.SelectedItems.Count > 0);
            }
            catch (Exception ex)
            {
                RoomPhaseCopyController.ShowErrorDialog(ex);
            }
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The help file is index.html in the assembly's directory, opened at a localized
                // topic id; any failure is swallowed so help problems don't disturb the dialog.
                string helpUrl = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\" + "index.html";
                HelpNavigator navigator = HelpNavigator.TopicId;
                Help.ShowHelp(null, helpUrl, navigator, AppLanguage.GetSentence("documentationIndex"));
            }
            catch { }
        }
    }
}
