/*
 * Lists text taken from elements of the active Revit document, works out an UPPER, lower or Title
 * Case version of each, and writes the chosen results back. The element lists for the current
 * selection, the current view and the entire document are each fetched once and cached in fields.
 * FillDataGrid() turns the chosen list into ElementCaseInfo rows. FillDataGrid(list) filters those
 * rows by the type combo, computes FixedText and Matched, and binds the result to the grid.
 * UpdateTextInDocument walks the bound rows marked for update and calls one setter per CaseTypes
 * value. Apply writes and then rebuilds the grid; OK asks before writing, skipping the write when
 * Apply already did it with no edits since, and then closes.
 */
namespace CaseUpdate
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Provides the user form for the case update command - This form executes the case
    /// update action on a Revit document
    /// </summary>
    public partial class FormCaseUpdate : System.Windows.Forms.Form
    {
        #region Private Fields

        /// <summary>
        /// Host application handle, passed to every RevitUtils call and used to reach the active
        /// document and view.
        /// </summary>
        private RevitUtils.Application _cuApplication;

        /// <summary>
        /// Selected elements, fetched on the first LoadCurrentSelection call and reused for the
        /// rest of the form's life; null until then.
        /// </summary>
        private System.Collections.Generic.List<RevitUtils.Element> _currentSelection;

        /// <summary>
        /// Elements of the active view, fetched once like the selection and kept while the form is
        /// open.
        /// </summary>
        private System.Collections.Generic.List<RevitUtils.Element> _currentViewElements;

        /// <summary>
        /// Every element of the document, fetched only when Entire Document is first chosen; null
        /// before that or after a failed fetch.
        /// </summary>
        private System.Collections.Generic.List<RevitUtils.Element> _allDocumentElements;

        /// <summary>
        /// True only between a finished Apply and the next grid fill or cell edit; while true, OK
        /// closes without prompting or writing.
        /// </summary>
        private bool _updateDocument;

        /// <summary>
        /// Rows last built from the chosen source; the filter, case and hide-matched handlers
        /// refilter this list instead of fetching again. Null until the first build, which
        /// FillDataGrid(list) treats as a request to build.
        /// </summary>
        private System.Collections.Generic.List<ElementCaseInfo> _caseInfoElements;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FormCaseUpdate"/> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public FormCaseUpdate(RevitUtils.Application application)
        {
            _cuApplication = application;
            InitializeComponent();

            // Must run before the index is set below, because the combo has no items until
            // LoadControlValues adds them.
            LoadControlValues();

            // Index 0 is All. The change raises SelectedIndexChanged while _caseInfoElements is
            // still null, so the first grid is built from the Current View source checked in the
            // designer.
            comboCaseType.SelectedIndex = 0;
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Selection and view are loaded first, so their radio labels and enabled state are set
        /// before any grid fill.
        /// </summary>
        private void LoadControlValues()
        {
            try
            {
                LoadCurrentSelection();
                LoadCurrentView();


                // Items are CaseTypes values, not strings, so the (CaseTypes)SelectedItem casts in
                // FillDataGrid depend on this list; the designer's AutoCompleteCustomSource
                // strings are not items of this drop-down list.
                comboCaseType.Items.Clear();

                comboCaseType.Items.Add(CaseTypes.All);
                comboCaseType.Items.Add(CaseTypes.AnnotationText);
                comboCaseType.Items.Add(CaseTypes.AreaTag);
                comboCaseType.Items.Add(CaseTypes.FamilyInstance);
                comboCaseType.Items.Add(CaseTypes.FamilyInstanceTypeMark);
                comboCaseType.Items.Add(CaseTypes.LevelName);
                comboCaseType.Items.Add(CaseTypes.Room);
                comboCaseType.Items.Add(CaseTypes.Space);
                comboCaseType.Items.Add(CaseTypes.TextNote);
                comboCaseType.Items.Add(CaseTypes.ViewName);
                comboCaseType.Items.Add(CaseTypes.ViewSheet);
                comboCaseType.Items.Add(CaseTypes.ViewTitleOnSheet);
                comboCaseType.Items.Add(CaseTypes.WallType);
                comboCaseType.Items.Add(CaseTypes.NoteBlockParameter);

            }
            catch (Exception ex)
            {
                // A failure while setting up the controls shows the error and then closes the
                // form.
                CaseUpdateCommand.ShowErrorDialog(ex);

                this.Close();
            }
        }

        private void LoadCurrentView()
        {
            try
            {
                // The list is fetched only while null, so later calls, including those made by
                // Apply, reuse the first result.
                if (_currentViewElements == null)
                    _currentViewElements = RevitUtils.RevitUtils.GetElementsOnCurrentView(_cuApplication);

                // An empty view disables its radio and replaces its label, returning before the
                // label would be set from the view name.
                if (_currentViewElements.Count == 0)
                {
                    radioCurrentView.Enabled = false;
                    radioCurrentView.Text = "No Elements on Current View";
                    return;
                }

                radioCurrentView.Enabled = true;

                radioCurrentView.Text = "Current View:  " + _cuApplication.ActiveDocument.ActiveView.Name;
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void LoadCurrentSelection()
        {
            try
            {
                if (_currentSelection == null)
                    _currentSelection = RevitUtils.RevitUtils.GetCurrentSelection(_cuApplication);

                // Counts case info rows rather than raw elements, so a selection whose elements
                // yield no rows is treated as empty, and the number shown is the row count.
                var currentSelectionInfo = CaseProcessor.BuildCaseInfoList(_currentSelection);

                if (currentSelectionInfo.Count == 0)
                {
                    radioCurrentSelection.Enabled = false;
                    radioCurrentSelection.Text = "No Current Selection";
                    return;
                }

                radioCurrentSelection.Enabled = true;

                radioCurrentSelection.Text = "Current Selection:  " + currentSelectionInfo.Count.ToString();
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void LoadAllDocumentElements()
        {
            try
            {
                // A failed fetch leaves the field null, so the next time Entire Document is chosen
                // the fetch is tried again.
                if (_allDocumentElements == null)
                    _allDocumentElements = RevitUtils.RevitUtils.GetAllElements(_cuApplication);
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void FillDataGrid()
        {
            try
            {
                // Entire Document is checked first, then Current Selection; Current View is the
                // fallback whenever neither of those is checked.
                if (radioEntireDocument.Checked)
                    _caseInfoElements = CaseProcessor.BuildCaseInfoList(_allDocumentElements);
                else if (radioCurrentSelection.Checked)
                    _caseInfoElements = CaseProcessor.BuildCaseInfoList(_currentSelection);
                else
                    _caseInfoElements = CaseProcessor.BuildCaseInfoList(_currentViewElements);

                // A fresh build replaces _caseInfoElements, so rows built earlier, and any edits
                // made to them, are dropped here.
                FillDataGrid(_caseInfoElements);
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void FillDataGrid(System.Collections.Generic.List<ElementCaseInfo> elements)
        {
            // Cleared on every fill, so after any refill OK prompts and writes again.
            _updateDocument = false;
            try
            {
                // Null means no rows have been built yet. The parameterless overload builds them
                // from the chosen source and calls back here with the new list.
                if (elements == null)
                {
                    FillDataGrid();
                    return;
                }

                System.Collections.Generic.List<ElementCaseInfo> resultElements = new System.Collections.Generic.List<ElementCaseInfo>();

                foreach (ElementCaseInfo element in elements)
                {
                    // Each level passes when the combo is not that type or the row has that type.
                    // With All, every test passes and every row is kept; with Room, a TextNote row
                    // fails the first test and is skipped. Only one level can ever reject a given
                    // row.
                    if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.Room ||
                        element.Type == CaseTypes.Room)
                    {
                        if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.AnnotationText ||
                            element.Type == CaseTypes.AnnotationText)
                        {
                            if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.AreaTag ||
                                element.Type == CaseTypes.AreaTag)
                            {
                                if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.FamilyInstance ||
                                    element.Type == CaseTypes.FamilyInstance)
                                {
                                    if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.TextNote ||
                                        element.Type == CaseTypes.TextNote)
                                    {
                                        if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.ViewName ||
                                            element.Type == CaseTypes.ViewName)
                                        {
                                            if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.ViewTitleOnSheet ||
                                                element.Type == CaseTypes.ViewTitleOnSheet)
                                            {
                                                if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.WallType ||
                                                    element.Type == CaseTypes.WallType)
                                                {
                                                    if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.Space ||
                                                        element.Type == CaseTypes.Space)
                                                    {
                                                        if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.ViewSheet ||
                                                            element.Type == CaseTypes.ViewSheet)
                                                        {
                                                            if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.LevelName ||
                                                            element.Type == CaseTypes.LevelName)
                                                            {
                                                                if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.FamilyInstanceTypeMark ||
                                                            element.Type == CaseTypes.FamilyInstanceTypeMark)
                                                                {
                                                                    if ((CaseTypes)comboCaseType.SelectedItem != CaseTypes.NoteBlockParameter ||
                                                                element.Type == CaseTypes.NoteBlockParameter)
                                                                    {


                                                                        // These values overwrite FixedText, Matched and
                                                                        // UpdateText on the shared row objects, so Fixed
                                                                        // Text edits or Update ticks made in the grid are
                                                                        // lost whenever the grid is refilled. Title case
                                                                        // lowers the text first because ToTitleCase leaves
                                                                        // all-capital words unchanged. "LEVEL ONE" becomes
                                                                        // "level one" and then "Level One"; without the
                                                                        // ToLower it would stay "LEVEL ONE".
                                                                        if (radioUpperCase.Checked)
                                                                            element.FixedText = element.Text.ToUpper();
                                                                        else if (radioLowerCase.Checked)
                                                                            element.FixedText = element.Text.ToLower();
                                                                        else
                                                                            element.FixedText = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(element.Text.ToLower());



                                                                        // Rows already in the target case are kept,
                                                                        // unticked, only while Hide Matched is off. Rows
                                                                        // whose text differs are always kept and ticked. A
                                                                        // matching row with Hide Matched on falls through
                                                                        // both branches and is left out.
                                                                        if (element.Text == element.FixedText && !checkHideMatched.Checked)
                                                                        {
                                                                            element.Matched = true;
                                                                            element.UpdateText = false;
                                                                            resultElements.Add(element);
                                                                        }
                                                                        else if (element.Text != element.FixedText)
                                                                        {
                                                                            element.Matched = false;
                                                                            element.UpdateText = true;
                                                                            resultElements.Add(element);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Binds a new List directly, replacing the designer's BindingSource. The List
                // casts in UpdateTextInDocument and the double-click handler depend on DataSource
                // being this list.
                dataGridCaseInfo.DataSource = resultElements;
                dataGridCaseInfo.Update();
                dataGridCaseInfo.Refresh();
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void UpdateTextInDocument()
        {
            try
            {
                if (dataGridCaseInfo.DataSource == null)
                    return;

                // Only the rows currently bound are written, so rows hidden by the type filter or
                // by Hide Matched are never updated, whatever their flags.
                foreach (ElementCaseInfo element in (System.Collections.Generic.List<ElementCaseInfo>)dataGridCaseInfo.DataSource)
                {
                    if (element.UpdateText)
                    {
                        try
                        {
                            // Rebuilds the Revit id from the row's numeric Id to look up the live
                            // element in the active document.
                            RevitUtils.ElementId elementId = new RevitUtils.ElementId();
                            elementId.Value = element.Id;

                            RevitUtils.Element revitElement = _cuApplication.ActiveDocument.get_Element(elementId);

                            // Picks the setter from the row's type. NoteBlockParameter writes the
                            // instance comments built-in parameter directly, and a type with no
                            // branch here is skipped without any change.
                            if (element.Type == CaseTypes.Room)
                                RevitUtils.RevitUtils.SetRoomText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.TextNote)
                                RevitUtils.RevitUtils.SetNotTypeText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.AnnotationText)
                                RevitUtils.RevitUtils.SetAnnotationText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.AreaTag)
                                RevitUtils.RevitUtils.SetAreaTagText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.FamilyInstance)
                                RevitUtils.RevitUtils.SetFamilyInstanceText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.ViewName)
                                RevitUtils.RevitUtils.SetViewText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.WallType)
                                RevitUtils.RevitUtils.SetWallText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.ViewTitleOnSheet)
                                RevitUtils.RevitUtils.SetTitleTextOnViewSheet(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.LevelName)
                                RevitUtils.RevitUtils.SetLevelText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.Space)
                                RevitUtils.RevitUtils.SetSpaceText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.ViewSheet)
                                RevitUtils.RevitUtils.SetViewSheetText(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.FamilyInstanceTypeMark)
                                RevitUtils.RevitUtils.SetFamilyInstanceTextTypeMark(revitElement, element.FixedText);
                            else if (element.Type == CaseTypes.NoteBlockParameter)
                                revitElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS).Set(element.FixedText);
                        }
                        catch (Exception ex)
                        {
                            // A duplicate-value error is shown as a warning and the loop goes on
                            // to the next row; any other error is rethrown to the outer catch,
                            // which stops the remaining rows.
                            if (ex.Message == "Duplicate value other than self.")
                            {
                                // The exact exception message is matched as text, so this hint
                                // appears only for that wording.
                                MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + element.FixedText + " already exists in the model" + Environment.NewLine + "but was not escapted on element/view below.", "Hint", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                                throw ex;

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown here and not passed on, so callers such as Apply carry on after
                // a failed write.
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void radioCurrentSelection_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // CheckedChanged fires both when the radio is unchecked and when it is checked, so
                // only the radio being chosen reloads and refills.
                if (radioCurrentSelection.Checked)
                {
                    LoadCurrentSelection();
                    FillDataGrid();
                }
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void radioCurrentView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioCurrentView.Checked)
                {
                    // Reloading only refreshes the radio label here, because the cached list is
                    // not fetched again.
                    LoadCurrentView();
                    FillDataGrid();
                }
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void radioEntireDocument_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (radioEntireDocument.Checked)
                {
                    // The first switch to Entire Document fetches every element; later switches
                    // reuse that list.
                    LoadAllDocumentElements();
                    FillDataGrid();
                }
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Location is the assembly's file path, so GetDirectoryName is applied to it to
                // find the help file beside the add-in assembly.
                string helpFile = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\CaseUpdate.chm";

                // Opens the compiled help file at topic id "0"; errors from this handler go to
                // ReportError, not to the error dialog used elsewhere.
                Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, "0");
            }
            catch (Exception ex)
            {
                CaseUpdateApplication.ReportError(ex);
            }
        }

        private void buttonFixText_Click(object sender, EventArgs e)
        {
            try
            {
                // Once Apply has written the text and nothing has changed since, OK closes without
                // asking or writing again; the form closes whether or not the user confirms.
                if (_updateDocument == false)
                    if (MessageBox.Show("Are you sure you want to update " + Environment.NewLine + Environment.NewLine + "the text in the document.", "Case Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        UpdateTextInDocument();
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }

            // Outside the try, so the form also closes after the error dialog from a failed
            // update.
            Close();
        }

        /// <summary>
        /// Apply writes the ticked rows first and then rebuilds the grid from the chosen source,
        /// keeping the form open.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // UpdateTextInDocument handles its own errors, so the rebuild below and the flag
                // still run after a failed write.
                UpdateTextInDocument();

                // The load calls reuse their cached lists because the fields are already set, so
                // the rebuild reads the same element objects again.
                if (radioCurrentSelection.Checked)
                {
                    LoadCurrentSelection();
                    FillDataGrid();
                }

                if (radioEntireDocument.Checked)
                {
                    LoadAllDocumentElements();
                    FillDataGrid();
                }

                if (radioCurrentView.Checked)
                {
                    LoadCurrentView();
                    FillDataGrid();
                }

                // Any FillDataGrid call resets _updateDocument to false, so the flag below has to
                // be set after this last fill to stay true.
                FillDataGrid(_caseInfoElements);

                // This flag stops OK from applying the same changes a second time; a later
                // rebuild of the grid or tick clears it.
                _updateDocument = true;
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Only refilters the rows already built; no elements are fetched again.
        /// </summary>
        private void checkHideMatched_CheckedChanged(object sender, EventArgs e)
        {
            FillDataGrid(_caseInfoElements);
        }

        /// <summary>
        /// No Checked guard is needed, because the refill reads whichever case radio is checked at
        /// that moment.
        /// </summary>
        private void radioTitleCase_CheckedChanged(object sender, EventArgs e)
        {
            FillDataGrid(_caseInfoElements);
        }

        private void radioLowerCase_CheckedChanged(object sender, EventArgs e)
        {
            FillDataGrid(_caseInfoElements);
        }

        private void radioUpperCase_CheckedChanged(object sender, EventArgs e)
        {
            FillDataGrid(_caseInfoElements);
        }

        private void dataGridCaseInfo_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 0 is the ColumnIdExplorer image column, the first column added to the
                // grid.
                if (e.ColumnIndex == 0)
                {
                    // RowIndex indexes the bound list directly; the grid has no sorting set up in
                    // the designer.
                    ElementCaseInfo element = ((System.Collections.Generic.List<ElementCaseInfo>)dataGridCaseInfo.DataSource)[e.RowIndex];

                    // Only positive ids are passed on to select and show the element in Revit.
                    if (element.Id > 0)
                    {
                        // A false result is reported as the element not being on the current view.
                        if (!RevitUtils.RevitUtils.SelectAndShowObject(_cuApplication, element.Id))
                        {
                            MessageBox.Show("Current view does not contain selected element");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaseUpdateCommand.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Any cell edit, such as clearing an Update tick or changing Fixed Text, makes OK prompt
        /// and write again after an earlier Apply.
        /// </summary>
        private void dataGridCaseInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _updateDocument = false;
        }

        /// <summary>
        /// Changing the type filter refilters the cached rows; during construction, while no rows
        /// exist yet, it triggers the first build.
        /// </summary>
        private void comboCaseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillDataGrid(_caseInfoElements);
        }

        /// <summary>
        /// Closes without writing; text already written by Apply stays in the document.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion Private Methods
    }
}
