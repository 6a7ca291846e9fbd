/*
 * Shows a window where the user picks one family instance as the source, chooses which of its
 * writable parameters to push and with what values, and collects target elements. Targets are
 * elements with the same name, or, when filtering is off, any element that has writable
 * parameters. Setting MIPInstance first loads saved choices from a dictionary keyed by name into
 * the source's parameters and binds them to the grid. It then rebuilds the target map from
 * Elements and refreshes two counters. Grid edits go through CellBeginEdit, which toggles YesNo
 * values or opens a pick list and flags the row's Update. Most buttons set WindowResult and then
 * Hide, so the caller can read the results and show the form again.
 */
using RevitUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Application = RevitUtils.Application;

namespace MatchInstanceParameters
{
    /// <summary>
    /// This form is the main window for users to interact with for modifying 
    /// MIP Instance properties.
    /// </summary>
    public class FormMatchInstanceProperties : Form
    {
        #region Class Member Variable Declarations

        //  Private Member Variables
        private MatchInstanceParameterWindowResult windowResult;
        /// <summary>
        /// Host application. It supplies the active document, its selection and elements, and is
        /// passed on to MIPInstance and ParameterTypeFinder.
        /// </summary>
        private Application application;
        /// <summary>
        /// Saved instances keyed by instance Name. Entries whose parameters have Update set act as
        /// a template copied onto a newly loaded source with the same name.
        /// </summary>
        private Dictionary<string, MIPInstance> instanceDictionary;
        /// <summary>
        /// Source instance whose non-read-only parameters fill the grid. While it is null, target
        /// matching is skipped.
        /// </summary>
        private MIPInstance mipInstance;
        /// <summary>
        /// Target instances mapped to their elements. It is rebuilt from scratch on each match pass
        /// and never contains the source element itself.
        /// </summary>
        private Dictionary<MIPInstance, Element> instancesDictionary;
        /// <summary>
        /// Candidate elements to match against the source. It starts empty, so there are no targets
        /// until Elements is set.
        /// </summary>
        private List<Element> elementsVar = new List<Element>();
        /// <summary>
        /// One-shot flag: the first edit attempt on row 0, column 1 is cancelled, and later
        /// attempts pass through.
        /// </summary>
        private bool bFirstLoad = true;

        #endregion

        #region Main Constructor

        /// <summary>
        /// The form is built first so the setter below can bind the grid. Only the first selected
        /// element is tried as a source, and it is kept only when MIPInstance gives it a non-null
        /// Name. Otherwise the target controls stay disabled.
        /// </summary>
        public FormMatchInstanceProperties(Application application, Dictionary<string, MIPInstance> instanceDict)
        {
            InitializeComponent();            
            this.application = application;            
            instanceDictionary = instanceDict;
            instancesDictionary = new Dictionary<MIPInstance, Element>();

            if (this.application.ActiveDocument.Selection.Elements.Count > 0)
            {
                MIPInstance inst = new MIPInstance(application, this.application.ActiveDocument.Selection.Elements[0]);
                if (inst.Name != null) {
                    MIPInstance = inst;
                }
            }            
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// The setter's order matters. ComapreWithDictionary binds the grid, and
        /// UpdateSameInstanceTypeNameTextBox reads that binding, so the counters only reflect the
        /// new source after the grid is rebound. The target controls are enabled only here.
        /// </summary>
        public MIPInstance MIPInstance
        {
            get
            {
                return mipInstance;

            }
            set
            {
                mipInstance = value;
                ComapreWithDictionary();
                ApplyExisitingValuesToMIPInstance();
                UpdateSameInstanceTypeNameTextBox();
                groupTargets.Enabled = true;
                targetDataGridView.Enabled = true;
                btnUpdateTargetSelected.Enabled = true;
                btnRemoveUpdatedValuesFromList.Enabled = true;
                btnApplyChangesToInstance.Enabled = true;
            }
        }

        /// <summary>
        /// When checked (the default), only elements whose MIPInstance Name equals the source's
        /// become targets.
        /// </summary>
        public bool FilterSelection
        {
            get
            {
                return checkboxFilterSelection.Checked;
            }
        }

        /// <summary>
        /// Assigning a list immediately re-runs target matching and both counters. A list that is
        /// changed in place needs RefreshElementsSelection instead.
        /// </summary>
        public List<Element> Elements
        {
            get {
                return elementsVar;
            }
            set {
                elementsVar = value;
                ApplyExisitingValuesToMIPInstance();
                UpdateSameInstanceTypeNameTextBox();
            }
        }

        /// <summary>
        /// Re-runs matching and counting on the current Elements list without replacing it, for
        /// example after the filter checkbox changes.
        /// </summary>
        public void RefreshElementsSelection()
        {
            ApplyExisitingValuesToMIPInstance();
            UpdateSameInstanceTypeNameTextBox();
        }

        /// <summary>
        /// The map built by ApplyExisitingValuesToMIPInstance. It holds targets only; the source is
        /// counted separately in the text box.
        /// </summary>
        public Dictionary<MIPInstance, Element> SelectedInstancesDictionary
        {
            get
            {
                return instancesDictionary;                
            }
        }

        /// <summary>
        /// Set by the button handlers just before Hide or Close. Until then it keeps the enum's
        /// default value.
        /// </summary>
        public MatchInstanceParameterWindowResult WindowResult
        {
            get {
                return windowResult;
            }
        }
        #endregion

        #region Private Methods

        
        /// <summary>
        /// Wraps each candidate in a new MIPInstance and skips the source by ElementId. A same-name
        /// element is always added. Any other element is added only when filtering is off and its
        /// writable parameter list is non-null. With filtering off, the grid is refreshed as well.
        /// </summary>
        private void ApplyExisitingValuesToMIPInstance()
        {
            if (mipInstance == null)
            {
                return;
            }

            this.instancesDictionary = new Dictionary<MIPInstance, Element>();
            foreach (Element e in this.elementsVar)
            {
                if (e.Id != mipInstance.ElementId)
                {
                    MIPInstance compareInst = new MIPInstance(application, e);
                    if (compareInst.Name == mipInstance.Name)
                    {
                        instancesDictionary[compareInst] = e;
                    }
                    else
                    {
                        if (!FilterSelection && compareInst.MIPParametersNotReadOnly != null)
                        {
                            instancesDictionary[compareInst] = e;
                        }
                    }
                }
            }
            UpdateTargetCountTextBox();
            if(!FilterSelection)
                targetDataGridView.Refresh();                        
        }

        /// <summary>
        /// Adds one for the source instance, so three matched targets display as 4.
        /// </summary>
        private void UpdateTargetCountTextBox()
        {
            textBoxInstanceCount.Text = (this.instancesDictionary.Keys.Count() + 1).ToString();
        }

        /// <summary>
        /// Counts the source plus each target that has at least one writable parameter whose name
        /// matches a displayed row with Update set and whose value differs from that row's. If
        /// nothing differs but some displayed row is still flagged, the text shows count (possibly
        /// just 1). With no flagged rows, or no grid data, it shows "Nothing". Example: two
        /// targets, and only one differs on a flagged row, gives 2.
        /// </summary>
        private void UpdateSameInstanceTypeNameTextBox()
        {
            bool bUpdatedParameters = false;
            int count = 1;
            if (targetDataGridView.DataSource != null)
            {
                List<MIPParameter> displayedParameters = (List<MIPParameter>)targetDataGridView.DataSource;
                foreach (MIPInstance inst in instancesDictionary.Keys)
                {
                    bool bIncrementCount = false;
                    foreach (MIPParameter param in inst.MIPParametersNotReadOnly)
                    {
                        if (!param.ReadOnly)
                        {                            
                            foreach (MIPParameter displayedParam in displayedParameters)
                            {
                                if (param.ParameterName == displayedParam.ParameterName
                                    && displayedParam.Update
                                    && param.ParameterValue != displayedParam.ParameterValue)
                                {                                   
                                    // The break leaves only the displayed-row loop. The instance
                                    // is counted once at most, because count rises per instance
                                    // after the parameter loop.
                                    bUpdatedParameters = bIncrementCount= true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bIncrementCount){
                        count++;
                    }
                }
                // Differences alone do not decide the display: a flagged row with equal values on
                // every target still counts as an update.
                if(!bUpdatedParameters)
                {
                    foreach (MIPParameter param in displayedParameters)
                    {
                        if (param.Update)
                        {
                            bUpdatedParameters = true;
                        }
                    }
                }
            }
            if (!bUpdatedParameters)
            {
                textBoxInstanceToModify.Text = "Nothing";
            }
            else
            {
                textBoxInstanceToModify.Text = count.ToString();
            }
        }

      
        /// <summary>
        /// Match the MIPInstance with similar instances with the dictionary.
        /// </summary>
        private void ComapreWithDictionary()
        {
            // When a saved entry with this name exists, each saved parameter with Update set
            // copies its flag and value onto the same-named source parameter. Unflagged saved
            // parameters leave the source's values untouched.
            if(instanceDictionary.ContainsKey(mipInstance.Name)){

                foreach (MIPParameter param in mipInstance.MIPParametersNotReadOnly)
                {
                    foreach (MIPParameter dictParam in instanceDictionary[mipInstance.Name].MIPParametersNotReadOnly)
                    {
                        if (param.ParameterName == dictParam.ParameterName && dictParam.Update)
                        {
                            param.Update = dictParam.Update;
                            param.ParameterValue = dictParam.ParameterValue;
                            // Element-valued parameters store a name, so the Id is resolved from
                            // the first valid element whose Name equals that value. When no
                            // element matches, the Id is left unchanged.
                            if (param.ParamStorageType == "Element")
                            {
                                foreach (Element e in ParameterTypeFinder.FindValidParameters(param, application))
                                {
                                    if (e.Name == param.ParameterValue)
                                    {
                                        param.Id = e.Id;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }                
            }
            // The empty first entry means no category filter. Categories come from all parameters,
            // including read-only ones, and each category is added once.
            filteringCategoryFilter.Items.Clear();
            filteringCategoryFilter.Items.Add(string.Empty);

            foreach (MIPParameter param in mipInstance.MIPParameters)
            {
                if(!filteringCategoryFilter.Items.Contains(param.CategoryName))
                    filteringCategoryFilter.Items.Add(param.CategoryName);
            }

            textBoxInstanceName.Text = mipInstance.Name;
            // The grid is bound to the writable parameters. Handlers later cast DataSource back to
            // List<MIPParameter>.
            targetDataGridView.DataSource = mipInstance.MIPParametersNotReadOnly;
            targetDataGridView.Refresh();
        }

        #endregion

        #region Event Handlers - Most Events should offload their functionality to private methods.

        /// <summary>
        /// Handles the Reload Current Instance button. It clears Elements unless Selected Items is
        /// chosen, which re-runs matching with an empty list. The text boxes are blanked afterwards
        /// so the counts written by that setter do not remain. Unlike the other buttons, it closes
        /// the form instead of hiding it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            windowResult = MatchInstanceParameterWindowResult.SelectSource;
            if (!radioSelectedElements.Checked)
            {
                Elements = new List<Element>();
            }
            textBoxInstanceCount.Text = string.Empty;
            textBoxInstanceToModify.Text = string.Empty;
            this.Close();            
        }

        /// <summary>
        /// Only parameters whose saved template entry is flagged are touched. For each one, the
        /// grid's new value is replaced with CurrentParameterValue in both the source and the saved
        /// entry, the Id is copied, and both Update flags are cleared. Rebinding afterwards shows
        /// the reset rows.
        /// </summary>
        private void btnApplyChangesToInstance_Click(object sender, EventArgs e)
        {
            if (instanceDictionary.ContainsKey(mipInstance.Name))
            {
                foreach (MIPParameter param in mipInstance.MIPParametersNotReadOnly)
                {
                    foreach (MIPParameter dictParam in instanceDictionary[mipInstance.Name].MIPParametersNotReadOnly)
                    {
                        if (param.ParameterName == dictParam.ParameterName && dictParam.Update)
                        {
                            dictParam.ParameterValue = param.CurrentParameterValue;
                            param.ParameterValue = param.CurrentParameterValue;
                            dictParam.Id = param.Id;
                            param.Update = false;
                            dictParam.Update = false;
                        }
                    }
                }
            }
            textBoxInstanceName.Text = mipInstance.Name;
            targetDataGridView.DataSource = mipInstance.MIPParametersNotReadOnly;
            targetDataGridView.Refresh();
        }

        /// <summary>
        /// Hides rather than closes so the caller can still read MIPInstance,
        /// SelectedInstancesDictionary and WindowResult.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            windowResult = MatchInstanceParameterWindowResult.OK;
            Hide();
        }

        /// <summary>
        /// Handles Select All. It flags only the writable rows currently displayed, which may be a
        /// category subset, then recounts.
        /// </summary>
        private void btnUpdateTargetSelected_Click(object sender, EventArgs e)
        {
            if (targetDataGridView.DataSource != null)
            {
                    foreach (MIPParameter param in (List<MIPParameter>)targetDataGridView.DataSource)
                {
                    if(!param.ReadOnly)
                        param.Update = true;
                }
            }
            targetDataGridView.Refresh();
            UpdateSameInstanceTypeNameTextBox();
        }

        /// <summary>
        /// Handles Deselect All. It clears every displayed row, read-only or not, then recounts.
        /// </summary>
        private void btnUpdateTargetDeselected_Click(object sender, EventArgs e)
        {
            if (targetDataGridView.DataSource != null)
            {
                foreach (MIPParameter param in (List<MIPParameter>)targetDataGridView.DataSource)
                {
                    param.Update = false;
                }
            }
            targetDataGridView.Refresh();
            UpdateSameInstanceTypeNameTextBox();
        }

        /// <summary>
        /// Document and current-view scopes are resolved here by assigning Elements, which recounts
        /// at once. Selected Items and Select Targets need the host to act, so they set
        /// WindowResult and hide the form. If no radio button is checked, nothing happens.
        /// </summary>
        private void btnUpdateTarget_Click(object sender, EventArgs e)
        {                                      
            if (radioDocument.Checked)
            {
                Elements = application.ActiveDocument.Elements ;
            }
            else if (radioSelectedElements.Checked)
            {
                windowResult = MatchInstanceParameterWindowResult.AddToTargets;
                Hide();
            }
            else if (radioCurrentView.Checked)
            {
                Elements = RevitUtils.RevitUtils.GetElementsOnCurrentView(application);
            }
            else if (radioWindowSelect.Checked)
            {
                windowResult = MatchInstanceParameterWindowResult.WindowSelect;
                Hide();
            }
        }

        /// <summary>
        /// Handles the Cancel button.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            windowResult = MatchInstanceParameterWindowResult.Cancel;
            Hide();
        }

        /// <summary>
        /// Decides, for each cell edit attempt, whether it proceeds as text or is replaced by a
        /// toggle or pick list. Setting e.Cancel stops the in-cell editor after the value has
        /// already been set on the bound MIPParameter.
        /// </summary>
        private void DataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            
            if (e.ColumnIndex == 1 && e.RowIndex == 0 && bFirstLoad)
            {
                bFirstLoad = false;
                e.Cancel = true;
                return;
            }

            // FullRowSelect is on, so exactly one selected row is required. The row index is used
            // as the position in the bound list.
            if (targetDataGridView.SelectedRows.Count != 1)
            {
                e.Cancel = true;
            }
            else
            {                        
                int index = targetDataGridView.SelectedRows[0].Index;
                MIPParameter selected = ((List<MIPParameter>)targetDataGridView.DataSource)[index];
                FormSelectType frmSelectType = null;
                if (selected.ReadOnly)
                {
                    e.Cancel = true;
                    return;
                }
                // Column 0 is the Update checkbox. It is left uncancelled so the checkbox toggles
                // normally.
                if (e.ColumnIndex != 0)
                {
                    // YesNo values are stored as bool.ToString() text, so "True" becomes "False"
                    // and any other text becomes "True".
                    if (selected.ParameterType == "YesNo")
                    {
                        if (selected.ParameterValue == true.ToString())
                        {
                            selected.ParameterValue = false.ToString();
                        }
                        else
                        {
                            selected.ParameterValue = true.ToString();
                        }
                        targetDataGridView.Refresh();
                        e.Cancel = true;
                        selected.Update = true;
                        return;
                    }              
                    else if (selected.ParamStorageType == "Element")
                    {
                        List<Element> eles = ParameterTypeFinder.FindValidParameters(selected, application);
                        if (eles.Count > 0)
                        {
                            frmSelectType = new FormSelectType(eles);
                            frmSelectType.ShowDialog();
                            if (frmSelectType.DialogResult == DialogResult.OK)
                            {
                                Element ele = (Element)frmSelectType.SelectedItem;
                                if (ele != null)
                                {
                                    selected.ParameterValue = ele.Name;
                                    selected.Id = ele.Id;
                                    targetDataGridView.Refresh();                                    
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("No Valid Parameters found in Document");
                        }
                        e.Cancel = true;
                        selected.Update = true;
                        return;
                    }
                    else if (selected.ParameterName == "Structural")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetStructuralNames());
                    }
                    else if (selected.ParameterName == "AnalyticalModel.LocationLine")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetLocationLineNames());
                    }
                    else if (selected.ParameterName == "StructuralMaterialType")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetHorizontalJustificationNames());
                    }
                    else if (selected.ParameterName == "StructuralSectionShape")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetVeritcalJustificationNames());
                    }
                    else if (selected.ParameterName == "Analytical.AnalyzeAs")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetAnalyzeAsNames());
                    }
                    else if (selected.ParameterName == "AnalyticalModel.MEstMember.ReleaseStart.FX"
                        || selected.ParameterName == "AnalyticalModel.MEstMember.ReleaseEnd.FX"
                        || selected.ParameterName == "AnalyticalModel.MEstMember.ReleaseStart.MZ"
                        || selected.ParameterName == "AnalyticalModel.MEstMember.ReleaseEnd.MZ")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetReleaseNames());
                    }
                    else if (selected.ParameterName == "Analytical.MemberEndReleaseType")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetRigidLinkNames());
                    }
                    else if (selected.ParameterName == "AnalyticalModel.MEstMember.RigidLinkLateralJustification")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetLateralJustificationNames());
                    }
                    else if (selected.ParameterName == "AnalyticalModel.MEstMember.RigidLinkZJustification")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetZDirectionJustificationNames());
                    }
                    else if (selected.ParameterName == "AnalyticalModel.MEstMember.StickSymbol")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetStickSymbolNames());
                    }
                    else if (selected.ParameterName == "StructuralSectionHorizontalJustification")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetBearingChordNames());
                    }
                    else if (selected.ParameterName == "StructuralSectionHorizontalJustification")
                    {
                        frmSelectType = new FormSelectType(MIPUtils.GetBearingVerticalJustificationNames());
                    }
                    // A pick list was built. If it is empty, a message is shown and the edit is
                    // not cancelled, so plain text editing follows. If the dialog closes without
                    // OK, ordinary text editing also proceeds.
                    if (frmSelectType != null)
                    {
                        if (frmSelectType.ItemCount() == 0)
                        {
                            MessageBox.Show("No Paramter Values found in family:    ");
                            return;
                        }
                        frmSelectType.ShowDialog();
                        if (frmSelectType.DialogResult == DialogResult.OK)
                        {
                            selected.ParameterValue = (string)frmSelectType.SelectedItem;
                            targetDataGridView.Refresh();
                            e.Cancel = true;
                            selected.Update = true;
                            return;
                        }
                    }

                }

                
           }
        }

        /// <summary>
        /// Keeps the modify counter in step with checkbox and value edits.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateSameInstanceTypeNameTextBox();
        }

        /// <summary>
        /// Any edit outside the Update column marks that row for update. The row index is used
        /// directly as the position in the bound list.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
                ((List<MIPParameter>)targetDataGridView.DataSource)[e.RowIndex].Update = true;
            UpdateSameInstanceTypeNameTextBox();
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Form Construction

        /// <summary>
        /// Lays out the controls and wires the buttons. Reload Current Instance calls
        /// btnCancel_Click and Cancel calls Close_Click. Two grid columns have swapped names: the
        /// column named ParameterValue shows CurrentParameterValue read-only, while the one named
        /// CurrentParameterValue edits ParameterValue. The category combo rebinds the grid to a new
        /// list holding the same MIPParameter objects, so flags set while filtered stay on the
        /// source. Choosing the empty entry binds all parameters, read-only ones included; those
        /// rows are blocked in CellBeginEdit.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupInstance = new System.Windows.Forms.GroupBox();
            this.targetDataGridView = new System.Windows.Forms.DataGridView();
            this.btnRemoveUpdatedValuesFromList = new System.Windows.Forms.Button();
            this.btnUpdateTargetSelected = new System.Windows.Forms.Button();
            this.textBoxInstanceName = new System.Windows.Forms.TextBox();
            this.Instancelabel = new System.Windows.Forms.Label();
            this.btnApplyChangesToInstance = new System.Windows.Forms.Button();
            this.btnReloadTargetProperties = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxInstanceToModify = new System.Windows.Forms.TextBox();
            this.textBoxInstanceCount = new System.Windows.Forms.TextBox();
            this.btnUpdateTargetCount = new System.Windows.Forms.Button();
            this.groupTargets = new System.Windows.Forms.GroupBox();
            this.checkboxFilterSelection = new System.Windows.Forms.CheckBox();
            this.radioSelectedElements = new System.Windows.Forms.RadioButton();
            this.radioDocument = new System.Windows.Forms.RadioButton();
            this.radioCurrentView = new System.Windows.Forms.RadioButton();
            this.radioWindowSelect = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.Update = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrentParameterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadOnly = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ParameterType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParamStorageType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CategoryName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.filteringCategoryFilter = new System.Windows.Forms.ComboBox();
            this.groupInstance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetDataGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupTargets.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupInstance
            // 
            this.groupInstance.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupInstance.Controls.Add(this.filteringCategoryFilter);
            this.groupInstance.Controls.Add(this.label5);
            this.groupInstance.Controls.Add(this.targetDataGridView);
            this.groupInstance.Controls.Add(this.btnRemoveUpdatedValuesFromList);
            this.groupInstance.Controls.Add(this.btnUpdateTargetSelected);
            this.groupInstance.Controls.Add(this.textBoxInstanceName);
            this.groupInstance.Controls.Add(this.Instancelabel);
            this.groupInstance.Controls.Add(this.btnApplyChangesToInstance);
            this.groupInstance.Controls.Add(this.btnReloadTargetProperties);
            this.groupInstance.Location = new System.Drawing.Point(12, 12);
            this.groupInstance.Name = "groupInstance";
            this.groupInstance.Size = new System.Drawing.Size(796, 333);
            this.groupInstance.TabIndex = 0;
            this.groupInstance.TabStop = false;
            this.groupInstance.Text = "Selected Instance";
            // 
            // targetDataGridView
            // 
            this.targetDataGridView.AllowUserToAddRows = false;
            this.targetDataGridView.AllowUserToDeleteRows = false;
            this.targetDataGridView.AllowUserToResizeRows = false;
            this.targetDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.targetDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.targetDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Update,
            this.ParameterName,
            this.ParameterValue,
            this.CurrentParameterValue,
            this.ParameterType,
            this.ReadOnly,
            this.ParamStorageType,
            this.CategoryName,
            this.Id});
            this.targetDataGridView.Enabled = false;
            this.targetDataGridView.Location = new System.Drawing.Point(6, 131);
            this.targetDataGridView.Name = "targetDataGridView";
            this.targetDataGridView.RowHeadersVisible = false;
            this.targetDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.targetDataGridView.Size = new System.Drawing.Size(784, 196);
            this.targetDataGridView.TabIndex = 14;
            this.targetDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.targetDataGridView.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DataGridView1_CellBeginEdit);
            this.targetDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // btnRemoveUpdatedValuesFromList
            // 
            this.btnRemoveUpdatedValuesFromList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveUpdatedValuesFromList.Enabled = false;
            this.btnRemoveUpdatedValuesFromList.Location = new System.Drawing.Point(715, 97);
            this.btnRemoveUpdatedValuesFromList.Name = "btnRemoveUpdatedValuesFromList";
            this.btnRemoveUpdatedValuesFromList.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveUpdatedValuesFromList.TabIndex = 13;
            this.btnRemoveUpdatedValuesFromList.Text = "Deselect All";
            this.btnRemoveUpdatedValuesFromList.UseVisualStyleBackColor = true;
            this.btnRemoveUpdatedValuesFromList.Click += new System.EventHandler(this.btnUpdateTargetDeselected_Click);
            // 
            // btnUpdateTargetSelected
            // 
            this.btnUpdateTargetSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdateTargetSelected.Enabled = false;
            this.btnUpdateTargetSelected.Location = new System.Drawing.Point(634, 97);
            this.btnUpdateTargetSelected.Name = "btnUpdateTargetSelected";
            this.btnUpdateTargetSelected.Size = new System.Drawing.Size(75, 23);
            this.btnUpdateTargetSelected.TabIndex = 12;
            this.btnUpdateTargetSelected.Text = "Select All";
            this.btnUpdateTargetSelected.UseVisualStyleBackColor = true;
            this.btnUpdateTargetSelected.Click += new System.EventHandler(this.btnUpdateTargetSelected_Click);
            // 
            // textBoxInstanceName
            // 
            this.textBoxInstanceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxInstanceName.Enabled = false;
            this.textBoxInstanceName.Location = new System.Drawing.Point(6, 70);
            this.textBoxInstanceName.Name = "textBoxInstanceName";
            this.textBoxInstanceName.Size = new System.Drawing.Size(784, 20);
            this.textBoxInstanceName.TabIndex = 8;
            // 
            // Instancelabel
            // 
            this.Instancelabel.AutoSize = true;
            this.Instancelabel.Location = new System.Drawing.Point(6, 54);
            this.Instancelabel.Name = "Instancelabel";
            this.Instancelabel.Size = new System.Drawing.Size(120, 13);
            this.Instancelabel.TabIndex = 7;
            this.Instancelabel.Text = "Loaded Family Instance";
            // 
            // btnApplyChangesToInstance
            // 
            this.btnApplyChangesToInstance.Enabled = false;
            this.btnApplyChangesToInstance.Location = new System.Drawing.Point(164, 19);
            this.btnApplyChangesToInstance.Name = "btnApplyChangesToInstance";
            this.btnApplyChangesToInstance.Size = new System.Drawing.Size(152, 23);
            this.btnApplyChangesToInstance.TabIndex = 5;
            this.btnApplyChangesToInstance.Text = "Apply Selected Values";
            this.btnApplyChangesToInstance.UseVisualStyleBackColor = true;
            this.btnApplyChangesToInstance.Click += new System.EventHandler(this.btnApplyChangesToInstance_Click);
            // 
            // btnReloadTargetProperties
            // 
            this.btnReloadTargetProperties.Location = new System.Drawing.Point(6, 19);
            this.btnReloadTargetProperties.Name = "btnReloadTargetProperties";
            this.btnReloadTargetProperties.Size = new System.Drawing.Size(152, 23);
            this.btnReloadTargetProperties.TabIndex = 4;
            this.btnReloadTargetProperties.Text = "Reload Current Instance";
            this.btnReloadTargetProperties.UseVisualStyleBackColor = true;
            this.btnReloadTargetProperties.Click += new System.EventHandler(this.btnCancel_Click);
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBoxInstanceToModify);
            this.groupBox2.Controls.Add(this.textBoxInstanceCount);
            this.groupBox2.Controls.Add(this.btnUpdateTargetCount);
            this.groupBox2.Controls.Add(this.groupTargets);
            this.groupBox2.Location = new System.Drawing.Point(814, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(234, 333);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Target Document";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 252);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(171, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Instances with Updated Parameters";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 226);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Updated Instances";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 203);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Total Targeted Instances:";
            // 
            // textBoxInstanceToModify
            // 
            this.textBoxInstanceToModify.Enabled = false;
            this.textBoxInstanceToModify.Location = new System.Drawing.Point(174, 226);
            this.textBoxInstanceToModify.Name = "textBoxInstanceToModify";
            this.textBoxInstanceToModify.Size = new System.Drawing.Size(54, 20);
            this.textBoxInstanceToModify.TabIndex = 5;
            // 
            // textBoxInstanceCount
            // 
            this.textBoxInstanceCount.Enabled = false;
            this.textBoxInstanceCount.Location = new System.Drawing.Point(173, 200);
            this.textBoxInstanceCount.Name = "textBoxInstanceCount";
            this.textBoxInstanceCount.Size = new System.Drawing.Size(54, 20);
            this.textBoxInstanceCount.TabIndex = 4;
            // 
            // btnUpdateTargetCount
            // 
            this.btnUpdateTargetCount.Location = new System.Drawing.Point(13, 166);
            this.btnUpdateTargetCount.Name = "btnUpdateTargetCount";
            this.btnUpdateTargetCount.Size = new System.Drawing.Size(214, 23);
            this.btnUpdateTargetCount.TabIndex = 3;
            this.btnUpdateTargetCount.Text = "Update Targets";
            this.btnUpdateTargetCount.UseVisualStyleBackColor = true;
            this.btnUpdateTargetCount.Click += new System.EventHandler(this.btnUpdateTarget_Click);
            // 
            // groupTargets
            // 
            this.groupTargets.Controls.Add(this.checkboxFilterSelection);
            this.groupTargets.Controls.Add(this.radioSelectedElements);
            this.groupTargets.Controls.Add(this.radioDocument);
            this.groupTargets.Controls.Add(this.radioCurrentView);
            this.groupTargets.Controls.Add(this.radioWindowSelect);
            this.groupTargets.Enabled = false;
            this.groupTargets.Location = new System.Drawing.Point(6, 19);
            this.groupTargets.Name = "groupTargets";
            this.groupTargets.Size = new System.Drawing.Size(222, 140);
            this.groupTargets.TabIndex = 2;
            this.groupTargets.TabStop = false;
            this.groupTargets.Text = "Search for Targets";
            // 
            // checkboxFilterSelection
            // 
            this.checkboxFilterSelection.AutoSize = true;
            this.checkboxFilterSelection.Checked = true;
            this.checkboxFilterSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkboxFilterSelection.Location = new System.Drawing.Point(7, 113);
            this.checkboxFilterSelection.Name = "checkboxFilterSelection";
            this.checkboxFilterSelection.Size = new System.Drawing.Size(151, 17);
            this.checkboxFilterSelection.TabIndex = 4;
            this.checkboxFilterSelection.Text = "Filter what will be selected";
            this.checkboxFilterSelection.UseVisualStyleBackColor = true;
            // 
            // radioSelectedElements
            // 
            this.radioSelectedElements.AutoSize = true;
            this.radioSelectedElements.Location = new System.Drawing.Point(7, 89);
            this.radioSelectedElements.Name = "radioSelectedElements";
            this.radioSelectedElements.Size = new System.Drawing.Size(99, 17);
            this.radioSelectedElements.TabIndex = 3;
            this.radioSelectedElements.TabStop = true;
            this.radioSelectedElements.Text = "Selected Items";
            this.radioSelectedElements.UseVisualStyleBackColor = true;
            // 
            // radioDocument
            // 
            this.radioDocument.AutoSize = true;
            this.radioDocument.Location = new System.Drawing.Point(7, 66);
            this.radioDocument.Name = "radioDocument";
            this.radioDocument.Size = new System.Drawing.Size(132, 17);
            this.radioDocument.TabIndex = 2;
            this.radioDocument.TabStop = true;
            this.radioDocument.Text = "All Items in Document";
            this.radioDocument.UseVisualStyleBackColor = true;
            // 
            // radioCurrentView
            // 
            this.radioCurrentView.AutoSize = true;
            this.radioCurrentView.Location = new System.Drawing.Point(7, 43);
            this.radioCurrentView.Name = "radioCurrentView";
            this.radioCurrentView.Size = new System.Drawing.Size(122, 17);
            this.radioCurrentView.TabIndex = 1;
            this.radioCurrentView.TabStop = true;
            this.radioCurrentView.Text = "Items in Current View";
            this.radioCurrentView.UseVisualStyleBackColor = true;
            // 
            // radioWindowSelect
            // 
            this.radioWindowSelect.AutoSize = true;
            this.radioWindowSelect.Location = new System.Drawing.Point(7, 20);
            this.radioWindowSelect.Name = "radioWindowSelect";
            this.radioWindowSelect.Size = new System.Drawing.Size(94, 17);
            this.radioWindowSelect.TabIndex = 0;
            this.radioWindowSelect.TabStop = true;
            this.radioWindowSelect.Text = "Select Targets";
            this.radioWindowSelect.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(973, 351);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Close_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(892, 351);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // Update
            // 
            this.Update.DataPropertyName = "Update";
            this.Update.HeaderText = "Update";
            this.Update.Name = "Update";
            this.Update.Width = 60;
            // 
            // PameterName
            // 
            this.ParameterName.DataPropertyName = "ParameterName";
            this.ParameterName.HeaderText = "Parameter Name";
            this.ParameterName.Name = "ParameterName";
            this.ParameterName.ReadOnly = true;
            this.ParameterName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ParameterName.Width = 150;
            // 
            // ParameterValue
            // 
            this.ParameterValue.DataPropertyName = "CurrentParameterValue";
            this.ParameterValue.HeaderText = "Current Parameter Value";
            this.ParameterValue.Name = "ParameterValue";
            this.ParameterValue.ReadOnly = true;
            this.ParameterValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ParameterValue.Width = 150;
            // 
            // CurrentParameterValue
            // 
            this.CurrentParameterValue.DataPropertyName = "ParameterValue";
            this.CurrentParameterValue.HeaderText = "New Paramter Value";
            this.CurrentParameterValue.Name = "CurrentParameterValue";
            this.CurrentParameterValue.ReadOnly = false;
            this.CurrentParameterValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CurrentParameterValue.Width = 185;
            // 
            // ParameterType
            // 
            this.ParameterType.DataPropertyName = "ParameterType";
            this.ParameterType.HeaderText = "Value Type";
            this.ParameterType.Name = "ParameterType";
            this.ParameterType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ParameterType.Width = 185;
            // 
            // ReadOnly
            // 
            this.ReadOnly.DataPropertyName = "ReadOnly";
            this.ReadOnly.HeaderText = "ReadOnly";
            this.ReadOnly.Name = "ReadOnly";
            this.ReadOnly.ReadOnly = true;
            this.ReadOnly.Visible = false;
            // 
            // ParamStorageType
            // 
            this.ParamStorageType.DataPropertyName = "ParamStorageType";
            this.ParamStorageType.HeaderText = "ParamStorageType";
            this.ParamStorageType.Name = "ParamStorageType";
            this.ParamStorageType.ReadOnly = true;
            this.ParamStorageType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ParamStorageType.Visible = false;
            // 
            // CategoryName
            // 
            this.CategoryName.DataPropertyName = "CategoryName";
            this.CategoryName.HeaderText = "CategoryName";
            this.CategoryName.Name = "CategoryName";
            this.CategoryName.ReadOnly = true;
            this.CategoryName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.CategoryName.Visible = false;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 107);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Filter Category:";
            // 
            // filteringCategoryFilter
            // 
            this.filteringCategoryFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filteringCategoryFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filteringCategoryFilter.FormattingEnabled = true;
            this.filteringCategoryFilter.Location = new System.Drawing.Point(89, 104);
            this.filteringCategoryFilter.Name = "filteringCategoryFilter";
            this.filteringCategoryFilter.Size = new System.Drawing.Size(186, 21);
            this.filteringCategoryFilter.TabIndex = 16;
            this.filteringCategoryFilter.SelectedIndexChanged += new System.EventHandler((object sender, EventArgs e) =>
            {
                if (mipInstance != null && mipInstance.MIPParameters != null && targetDataGridView.DataSource != null && this.filteringCategoryFilter.SelectedItem != null)
                {
                    if (this.filteringCategoryFilter.SelectedItem.ToString() == string.Empty)
                    {                        
                        targetDataGridView.DataSource = mipInstance.MIPParameters;
                        return;
                    }

                    List<MIPParameter> parentParams = mipInstance.MIPParameters;
                    List<MIPParameter> categoryParams = new List<MIPParameter>();
                    foreach (MIPParameter param in parentParams)
                    {
                        if (param.CategoryName == filteringCategoryFilter.SelectedItem.ToString())
                        {
                            categoryParams.Add(param);
                        }
                    }
                    targetDataGridView.DataSource = categoryParams;
                }
            });
            // 
            // FormMatchInstanceProperties            
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1058, 380);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupInstance);
            this.Name = "FormMatchInstanceProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Match Instance Parameters";
            this.groupInstance.ResumeLayout(false);
            this.groupInstance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetDataGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupTargets.ResumeLayout(false);
            this.groupTargets.PerformLayout();
            this.ResumeLayout(false);

        }        

        #endregion

        #region Designer Generated Members
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        
        private System.Windows.Forms.GroupBox groupInstance;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupTargets;
        /// <summary>
        /// Starts checked, so filtering by matching name is on until the user clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkboxFilterSelection;
        private System.Windows.Forms.RadioButton radioSelectedElements;
        private System.Windows.Forms.RadioButton radioDocument;
        private System.Windows.Forms.RadioButton radioCurrentView;
        private System.Windows.Forms.RadioButton radioWindowSelect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApplyChangesToInstance;
        private System.Windows.Forms.Button btnReloadTargetProperties;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxInstanceToModify;
        private System.Windows.Forms.TextBox textBoxInstanceCount;
        private System.Windows.Forms.Button btnUpdateTargetCount;
        private System.Windows.Forms.Label Instancelabel;
        private System.Windows.Forms.TextBox textBoxInstanceName;
        private System.Windows.Forms.Button btnRemoveUpdatedValuesFromList;
        private System.Windows.Forms.Button btnUpdateTargetSelected;
        /// <summary>
        /// Its DataSource is always a List&lt;MIPParameter&gt; once set, and the handlers rely on
        /// that cast.
        /// </summary>
        private System.Windows.Forms.DataGridView targetDataGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Update;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterName;
        /// <summary>
        /// Bound to CurrentParameterValue: the existing value, shown read-only.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterValue;
        /// <summary>
        /// Bound to ParameterValue: the new value the user edits.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrentParameterValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ReadOnly;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParamStorageType;
        private System.Windows.Forms.DataGridViewTextBoxColumn CategoryName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        /// <summary>
        /// Its items are rebuilt for each new source by ComapreWithDictionary.
        /// </summary>
        private System.Windows.Forms.ComboBox filteringCategoryFilter;
        private System.Windows.Forms.Label label5;
        #endregion
    }
}
