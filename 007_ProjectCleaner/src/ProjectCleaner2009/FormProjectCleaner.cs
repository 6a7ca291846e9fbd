/*
 * Windows Forms dialog where the user picks which content types, and which elements of each type,
 * a cleanup should remove. It edits a caller-supplied List<ContentType> in place. The left grid is
 * bound to that list. Selecting a row rebinds the right grid to that type's ElementList and loads
 * the remove-all check box from its RemoveAll flag. The handlers keep the type's Enabled and
 * RemoveAll flags and the Enabled flags of its elements consistent. Save and Load Default go
 * through ContentType.Save, ContentType.Load and ProjectCleanerProcessor.CopyChildDefaults. OK
 * sets DialogResult.OK only after the confirmations, and the caller then reads the result through
 * ContentTypes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ProjectCleaner;
using ProjectCleaner.Properties;

using System.IO;

namespace ProjectCleaner2009
{
    public class FormProjectCleaner : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox grpClasses;
        private System.Windows.Forms.GroupBox grpElements;
        private System.Windows.Forms.CheckBox chkRemoveAll;
        private System.Windows.Forms.DataGridView dgvElements;
        private System.Windows.Forms.Button btnLoadDefault;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSaveDefaults;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridView dgvContentTypes;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nUM_ELEMENTSDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn elementTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dETAILSDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sORT_PRIORITYDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn enabledDataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn enabledDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn detailsDataGridViewTextBoxColumn;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True only inside setStateElementGrid, so chkRemoveAll_CheckedChanged returns early when
        /// Checked is assigned there; without it, moving from a RemoveAll type to one without would
        /// fire the handler and disable every element of the newly selected type.
        /// </summary>
        private bool _internalChange = false;

        public FormProjectCleaner(List<ContentType> contentList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The grid is bound to the caller's own list, so edits made in the dialog change the
            // ContentType and ContentElement objects the caller holds.
            this.dgvContentTypes.DataSource = contentList;
        }

        #region Helpers
        public List<ContentType> ContentTypes
        {
            // Null if DataSource is not a List<ContentType>; otherwise the list given to the
            // constructor, with the user's edits applied.
            get { return this.dgvContentTypes.DataSource as List<ContentType>; }
        }
        #endregion

        #region Event Handling
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The help file is looked up next to the executing assembly: an assembly in folder
                // D gives D\Resources\Help.chm. Any exception from building the path or opening
                // the file is swallowed.
                string chmFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\Resources\Help.chm";
                Help.ShowHelp(null, chmFilePath, HelpNavigator.TopicId, "HELP_TOPIC_PLACEHOLDER");
            }
            catch { }
        }

        private void btnSaveDefaults_Click(object sender, System.EventArgs e)
        {
            // Persists the whole bound list, including the current Enabled, RemoveAll and element
            // flags.
            ContentType.Save(this.dgvContentTypes.DataSource as List<ContentType>);
            MessageBox.Show(Resources.MessageParametersSaved);
        }

        private void btnLoadDefault_Click(object sender, System.EventArgs e)
        {
            // The notice only informs; ContentType.Load is called whether or not the parameter
            // file exists.
            if (!File.Exists(ContentType.ParameterFilePath))
                MessageBox.Show("MESSAGE_PLACEHOLDER");
            List<ContentType> contentList = this.dgvContentTypes.DataSource as List<ContentType>;
            List<ContentType> defaultList = ContentType.Load();
            ProjectCleanerProcessor.CopyChildDefaults(contentList, defaultList);
            // The grids are not rebound, so only the changes CopyChildDefaults makes to objects
            // already in contentList become visible after the repaint.
            this.dgvContentTypes.Update();
            this.dgvContentTypes.Refresh();
            this.dgvElements.Update();
            this.dgvElements.Refresh();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Answering No returns before DialogResult is set, so the dialog stays open.
            if (MessageBox.Show(Resources.MessageCleanProject, Resources.ButtonTextClean, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            foreach (ContentType ct in this.ContentTypes)
            {
                // A further confirmation is asked for each enabled type whose Name equals the
                // project browser resource name; No to any of them also aborts without closing.
                if (ct.Enabled &&
                    ct.Name == Resources.ContentTypeName_Project_Browser &&
                    System.Windows.MessageBox.Show(Resources.MessageDeletingViewWarning, Resources.ButtonTextClean, System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
                    return;
            }
            DialogResult = System.Windows.Forms.DialogResult.OK;       
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void dgvClasses_SelectionChanged(object sender, EventArgs e)
        {
            // The element grid must be rebound first, because setStateElementSelection reads
            // dgvElements.DataSource as the selected type's element list.
            setStateElementGrid();
            setStateElementSelection();
        }

        /// <summary>
        /// Render selection.
        /// </summary>
        private void setStateElementGrid()
        {
            _internalChange = true;

            if (this.dgvContentTypes.SelectedRows.Count > 0)
            {
                List<ContentType> contentList = this.dgvContentTypes.DataSource as List<ContentType>;

                this.dgvElements.DataSource = null; // to make sure to reload the right values
                
                // MultiSelect is false with full-row selection, so there is at most one selected
                // row. Its index is used directly as the list index, which holds while grid rows
                // stay in list order.
                int a_index = this.dgvContentTypes.SelectedRows[0].Index;

                this.dgvElements.DataSource = contentList[a_index].ElementList;

                this.chkRemoveAll.Checked = contentList[a_index].RemoveAll;
                this.chkRemoveAll.Text = Resources.CheckBoxTextRemoveAll + contentList[a_index].Name + Resources.CheckBoxTextClose;
                this.grpElements.Text = contentList[a_index].Name;

                // When the whole type is marked for removal, the element grid is locked so
                // individual choices can't be edited.
                if(chkRemoveAll.Checked)
                {
                    dgvElements.Enabled = false;                    
                }
                else
                {
                    dgvElements.Enabled = true;
                }
            }
            _internalChange = false;
        }

        void setStateElementSelection()
        { 
            // Does nothing until both grids are bound and a type row is selected.
            if (this.dgvContentTypes.DataSource != null && this.dgvElements.DataSource != null && this.dgvContentTypes.SelectedRows.Count > 0)
            {
                List<ContentType> contentList = this.dgvContentTypes.DataSource as List<ContentType>;
                int a_index = this.dgvContentTypes.SelectedRows[0].Index;
                ContentType ct = contentList[a_index];
                // A type that is switched off keeps no removal choices: RemoveAll is cleared and
                // every element in the bound list is disabled. This Checked assignment is not
                // guarded by _internalChange, so if the box was checked,
                // chkRemoveAll_CheckedChanged also runs and re-enables dgvElements.
                if (!ct.Enabled)
                {
                    ct.RemoveAll = false;
                    chkRemoveAll.Checked = false;
                    foreach (ContentElement e1 in this.dgvElements.DataSource as List<ContentElement>)
                        e1.Enabled = false;
                }
                this.dgvElements.Update();
                this.dgvElements.Refresh();
            }
        }

        private void chkRemoveAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only user toggles get past this point, so rendering a selection never rewrites the
            // model.
            if (_internalChange) return;
            // Checking sets RemoveAll on the selected type and enables all its elements.
            // Unchecking clears RemoveAll and disables all its elements.
            if (chkRemoveAll.Checked)
            {
                dgvElements.Enabled = false;
                if (this.dgvElements.DataSource != null)
                    (this.dgvContentTypes.DataSource as List<ContentType>)[this.dgvContentTypes.SelectedRows[0].Index].RemoveAll = true;

                if (this.dgvContentTypes.DataSource != null)
                {
                    foreach (ContentElement e1 in (this.dgvContentTypes.DataSource as List<ContentType>)[this.dgvContentTypes.SelectedRows[0].Index].ElementList)
                        e1.Enabled = true;
                }
            }
            else
            {
                dgvElements.Enabled = true;
                if (this.dgvElements.DataSource != null)
                    (this.dgvContentTypes.DataSource as List<ContentType>)[this.dgvContentTypes.SelectedRows[0].Index].RemoveAll = false;

                if (this.dgvContentTypes.DataSource != null)
                {
                    foreach (ContentElement e1 in (this.dgvContentTypes.DataSource as List<ContentType>)[this.dgvContentTypes.SelectedRows[0].Index].ElementList)
                        e1.Enabled = false;
                }
            }
            this.dgvElements.Update();
            this.dgvElements.Refresh();
        }

        private void dgvElements_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A mouse-up on any element cell, whatever its value, switches the selected type on,
            // so touching an element makes the type take part in cleaning.
            if (this.dgvContentTypes.SelectedRows.Count > 0)
            {
              int a_index = this.dgvContentTypes.SelectedRows[0].Index;

              (this.dgvContentTypes.DataSource as List<ContentType>)[a_index].Enabled = true;

              this.dgvContentTypes.Update();
              this.dgvContentTypes.Refresh();
            }
        }

        private void dgvContentTypes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Runs for any committed change in the type grid, including its Enabled column, so
            // turning a type off clears its element choices at once.
            setStateElementSelection();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpClasses = new System.Windows.Forms.GroupBox();
            this.dgvContentTypes = new System.Windows.Forms.DataGridView();
            this.enabledDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpElements = new System.Windows.Forms.GroupBox();
            this.dgvElements = new System.Windows.Forms.DataGridView();
            this.enabledDataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.detailsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkRemoveAll = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSaveDefaults = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnLoadDefault = new System.Windows.Forms.Button();
            this.typeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nUM_ELEMENTSDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.elementTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dETAILSDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sORT_PRIORITYDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpClasses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvContentTypes)).BeginInit();
            this.grpElements.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvElements)).BeginInit();
            this.SuspendLayout();
            // 
            // grpClasses
            // 
            this.grpClasses.Controls.Add(this.dgvContentTypes);
            this.grpClasses.Location = new System.Drawing.Point(12, 12);
            this.grpClasses.Name = "grpClasses";
            this.grpClasses.Size = new System.Drawing.Size(288, 375);
            this.grpClasses.TabIndex = 0;
            this.grpClasses.TabStop = false;
            this.grpClasses.Text = "Elements";
            // 
            // dgvContentTypes
            // 
            this.dgvContentTypes.AllowUserToAddRows = false;
            this.dgvContentTypes.AllowUserToDeleteRows = false;
            this.dgvContentTypes.AllowUserToResizeRows = false;
            this.dgvContentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvContentTypes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvContentTypes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enabledDataGridViewCheckBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn});
            this.dgvContentTypes.Location = new System.Drawing.Point(6, 19);
            this.dgvContentTypes.MultiSelect = false;
            this.dgvContentTypes.Name = "dgvContentTypes";
            this.dgvContentTypes.RowHeadersVisible = false;
            this.dgvContentTypes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvContentTypes.Size = new System.Drawing.Size(276, 350);
            this.dgvContentTypes.TabIndex = 26;
            this.dgvContentTypes.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvContentTypes_CellValueChanged);
            this.dgvContentTypes.SelectionChanged += new System.EventHandler(this.dgvClasses_SelectionChanged);
            // 
            // enabledDataGridViewCheckBoxColumn
            // 
            this.enabledDataGridViewCheckBoxColumn.DataPropertyName = "Enabled";
            this.enabledDataGridViewCheckBoxColumn.HeaderText = "Enabled";
            this.enabledDataGridViewCheckBoxColumn.Name = "enabledDataGridViewCheckBoxColumn";
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Details";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Elements";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.nameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            this.descriptionDataGridViewTextBoxColumn.Name = "Description";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            this.descriptionDataGridViewTextBoxColumn.Visible = false;
            // 
            // grpElements
            // 
            this.grpElements.Controls.Add(this.dgvElements);
            this.grpElements.Controls.Add(this.chkRemoveAll);
            this.grpElements.Location = new System.Drawing.Point(306, 12);
            this.grpElements.Name = "grpElements";
            this.grpElements.Size = new System.Drawing.Size(357, 375);
            this.grpElements.TabIndex = 1;
            this.grpElements.TabStop = false;
            this.grpElements.Text = "ContentType";
            // 
            // dgvElements
            // 
            this.dgvElements.AllowUserToAddRows = false;
            this.dgvElements.AllowUserToDeleteRows = false;
            this.dgvElements.AllowUserToResizeRows = false;
            this.dgvElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvElements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.enabledDataGridViewCheckBoxColumn1,
            this.detailsDataGridViewTextBoxColumn});
            this.dgvElements.Location = new System.Drawing.Point(6, 42);
            this.dgvElements.MultiSelect = false;
            this.dgvElements.Name = "dgvElements";
            this.dgvElements.RowHeadersVisible = false;
            this.dgvElements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvElements.Size = new System.Drawing.Size(345, 327);
            this.dgvElements.TabIndex = 27;
            this.dgvElements.CellMouseUp += new DataGridViewCellMouseEventHandler(this.dgvElements_CellMouseUp);
            // 
            // enabledDataGridViewCheckBoxColumn1
            // 
            this.enabledDataGridViewCheckBoxColumn1.DataPropertyName = "Enabled";
            this.enabledDataGridViewCheckBoxColumn1.HeaderText = "Enabled";
            this.enabledDataGridViewCheckBoxColumn1.Name = "enabledDataGridViewCheckBoxColumn1";
            // 
            // detailsDataGridViewTextBoxColumn
            // 
            this.detailsDataGridViewTextBoxColumn.DataPropertyName = "Details";
            this.detailsDataGridViewTextBoxColumn.HeaderText = "Details";
            this.detailsDataGridViewTextBoxColumn.Name = "detailsDataGridViewTextBoxColumn";
            // 
            // chkRemoveAll
            // 
            this.chkRemoveAll.AutoSize = true;
            this.chkRemoveAll.Location = new System.Drawing.Point(6, 19);
            this.chkRemoveAll.Name = "chkRemoveAll";
            this.chkRemoveAll.Size = new System.Drawing.Size(80, 17);
            this.chkRemoveAll.TabIndex = 0;
            this.chkRemoveAll.Text = "checkBox1";
            this.chkRemoveAll.UseVisualStyleBackColor = true;
            this.chkRemoveAll.CheckedChanged += new System.EventHandler(this.chkRemoveAll_CheckedChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(230, 393);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(103, 23);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnSaveDefaults
            // 
            this.btnSaveDefaults.Location = new System.Drawing.Point(121, 393);
            this.btnSaveDefaults.Name = "btnSaveDefaults";
            this.btnSaveDefaults.Size = new System.Drawing.Size(103, 23);
            this.btnSaveDefaults.TabIndex = 3;
            this.btnSaveDefaults.Text = "Save";
            this.btnSaveDefaults.UseVisualStyleBackColor = true;
            this.btnSaveDefaults.Click += new System.EventHandler(this.btnSaveDefaults_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(452, 393);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(103, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(561, 393);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(103, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnLoadDefault
            // 
            this.btnLoadDefault.Location = new System.Drawing.Point(12, 393);
            this.btnLoadDefault.Name = "btnLoadDefault";
            this.btnLoadDefault.Size = new System.Drawing.Size(103, 23);
            this.btnLoadDefault.TabIndex = 4;
            this.btnLoadDefault.Text = "Load Default";
            this.btnLoadDefault.UseVisualStyleBackColor = true;
            this.btnLoadDefault.Click += new System.EventHandler(this.btnLoadDefault_Click);
            // 
            // typeNameDataGridViewTextBoxColumn
            // 
            this.typeNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.typeNameDataGridViewTextBoxColumn.DataPropertyName = "TypeName";
            this.typeNameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.typeNameDataGridViewTextBoxColumn.Name = "typeNameDataGridViewTextBoxColumn";
            this.typeNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nUM_ELEMENTSDataGridViewTextBoxColumn
            // 
            this.nUM_ELEMENTSDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.nUM_ELEMENTSDataGridViewTextBoxColumn.DataPropertyName = "NUM_ELEMENTS";
            this.nUM_ELEMENTSDataGridViewTextBoxColumn.HeaderText = "Elements";
            this.nUM_ELEMENTSDataGridViewTextBoxColumn.Name = "nUM_ELEMENTSDataGridViewTextBoxColumn";
            // 
            // elementTypeDataGridViewTextBoxColumn
            // 
            this.elementTypeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.elementTypeDataGridViewTextBoxColumn.DataPropertyName = "ElementType";
            this.elementTypeDataGridViewTextBoxColumn.HeaderText = "Element Type";
            this.elementTypeDataGridViewTextBoxColumn.Name = "elementTypeDataGridViewTextBoxColumn";
            // 
            // dETAILSDataGridViewTextBoxColumn
            // 
            this.dETAILSDataGridViewTextBoxColumn.DataPropertyName = "DETAILS";
            this.dETAILSDataGridViewTextBoxColumn.HeaderText = "Descriptions";
            this.dETAILSDataGridViewTextBoxColumn.Name = "dETAILSDataGridViewTextBoxColumn";
            this.dETAILSDataGridViewTextBoxColumn.ReadOnly = true;
            this.dETAILSDataGridViewTextBoxColumn.Visible = false;
            // 
            // sORT_PRIORITYDataGridViewTextBoxColumn
            // 
            this.sORT_PRIORITYDataGridViewTextBoxColumn.DataPropertyName = "SORT_PRIORITY";
            this.sORT_PRIORITYDataGridViewTextBoxColumn.HeaderText = "SORT_PRIORITY";
            this.sORT_PRIORITYDataGridViewTextBoxColumn.Name = "sORT_PRIORITYDataGridViewTextBoxColumn";
            this.sORT_PRIORITYDataGridViewTextBoxColumn.Visible = false;
            // 
            // FormProjectCleaner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 425);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLoadDefault);
            this.Controls.Add(this.btnSaveDefaults);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpElements);
            this.Controls.Add(this.grpClasses);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormProjectCleaner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Project Cleaner. IDS Revit 2009 - 17 Plugin";
            this.grpClasses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvContentTypes)).EndInit();
            this.grpElements.ResumeLayout(false);
            this.grpElements.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvElements)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
