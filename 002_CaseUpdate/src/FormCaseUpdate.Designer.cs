namespace CaseUpdate
{
    partial class FormCaseUpdate
    {
        #region Private Fields

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox groupCaseType;

        private System.Windows.Forms.GroupBox groupElementSource;

        private System.Windows.Forms.RadioButton radioLowerCase;

        private System.Windows.Forms.RadioButton radioTitleCase;

        private System.Windows.Forms.RadioButton radioUpperCase;

        private System.Windows.Forms.RadioButton radioEntireDocument;

        private System.Windows.Forms.RadioButton radioCurrentView;

        private System.Windows.Forms.RadioButton radioCurrentSelection;

        private System.Windows.Forms.Label labelEntities;

        private System.Windows.Forms.ComboBox comboCaseType;

        private System.Windows.Forms.DataGridView dataGridCaseInfo;

        private System.Windows.Forms.CheckBox checkHideMatched;

        private System.Windows.Forms.Button buttonHelp;

        private System.Windows.Forms.Button buttonFixText;

        private System.Windows.Forms.Button buttonRefresh;

        private System.Windows.Forms.BindingSource bindingElementCaseInfo;

        private System.Windows.Forms.DataGridViewImageColumn ColumnIdExplorerAlt;

        private System.Windows.Forms.Button buttonCancel;

        private System.Windows.Forms.DataGridViewImageColumn ColumnIdExplorer;

        private System.Windows.Forms.DataGridViewCheckBoxColumn ColUpdate;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnId;

        private System.Windows.Forms.DataGridViewTextBoxColumn colCaseType;

        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRevitElementId;

        private System.Windows.Forms.DataGridViewTextBoxColumn colText;

        private System.Windows.Forms.DataGridViewTextBoxColumn colFixedText;

        private System.Windows.Forms.DataGridViewCheckBoxColumn colMatched;

        #endregion Private Fields

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCaseUpdate));
            this.groupCaseType = new System.Windows.Forms.GroupBox();
            this.radioTitleCase = new System.Windows.Forms.RadioButton();
            this.radioLowerCase = new System.Windows.Forms.RadioButton();
            this.radioUpperCase = new System.Windows.Forms.RadioButton();
            this.groupElementSource = new System.Windows.Forms.GroupBox();
            this.radioEntireDocument = new System.Windows.Forms.RadioButton();
            this.radioCurrentView = new System.Windows.Forms.RadioButton();
            this.radioCurrentSelection = new System.Windows.Forms.RadioButton();
            this.labelEntities = new System.Windows.Forms.Label();
            this.comboCaseType = new System.Windows.Forms.ComboBox();
            this.dataGridCaseInfo = new System.Windows.Forms.DataGridView();
            this.checkHideMatched = new System.Windows.Forms.CheckBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonFixText = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.ColumnIdExplorerAlt = new System.Windows.Forms.DataGridViewImageColumn();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ColumnIdExplorer = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCaseType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRevitElementId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFixedText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMatched = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bindingElementCaseInfo = new System.Windows.Forms.BindingSource(this.components);
            this.groupCaseType.SuspendLayout();
            this.groupElementSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCaseInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingElementCaseInfo)).BeginInit();
            this.SuspendLayout();
            //
            // groupCaseType
            //
            this.groupCaseType.Controls.Add(this.radioTitleCase);
            this.groupCaseType.Controls.Add(this.radioLowerCase);
            this.groupCaseType.Controls.Add(this.radioUpperCase);
            this.groupCaseType.Location = new System.Drawing.Point(12, 12);
            this.groupCaseType.Name = "groupCaseType";
            this.groupCaseType.Size = new System.Drawing.Size(134, 100);
            this.groupCaseType.TabIndex = 0;
            this.groupCaseType.TabStop = false;
            this.groupCaseType.Text = "Case";
            //
            // radioTitleCase
            //
            this.radioTitleCase.AutoSize = true;
            this.radioTitleCase.Location = new System.Drawing.Point(16, 66);
            this.radioTitleCase.Name = "radioTitleCase";
            this.radioTitleCase.Size = new System.Drawing.Size(72, 17);
            this.radioTitleCase.TabIndex = 2;
            this.radioTitleCase.TabStop = true;
            this.radioTitleCase.Text = "Title Case";
            this.radioTitleCase.UseVisualStyleBackColor = true;
            this.radioTitleCase.CheckedChanged += new System.EventHandler(this.radioTitleCase_CheckedChanged);
            //
            // radioLowerCase
            //
            this.radioLowerCase.AutoSize = true;
            this.radioLowerCase.Location = new System.Drawing.Point(16, 43);
            this.radioLowerCase.Name = "radioLowerCase";
            this.radioLowerCase.Size = new System.Drawing.Size(73, 17);
            this.radioLowerCase.TabIndex = 1;
            this.radioLowerCase.TabStop = true;
            this.radioLowerCase.Text = "lower case";
            this.radioLowerCase.UseVisualStyleBackColor = true;
            this.radioLowerCase.CheckedChanged += new System.EventHandler(this.radioLowerCase_CheckedChanged);
            //
            // radioUpperCase
            //
            this.radioUpperCase.AutoSize = true;
            this.radioUpperCase.Location = new System.Drawing.Point(16, 20);
            this.radioUpperCase.Name = "radioUpperCase";
            this.radioUpperCase.Size = new System.Drawing.Size(90, 17);
            this.radioUpperCase.TabIndex = 0;
            this.radioUpperCase.TabStop = true;
            this.radioUpperCase.Text = "UPPER CASE";
            this.radioUpperCase.UseVisualStyleBackColor = true;
            this.radioUpperCase.CheckedChanged += new System.EventHandler(this.radioUpperCase_CheckedChanged);
            //
            // groupElementSource
            //
            this.groupElementSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupElementSource.Controls.Add(this.radioEntireDocument);
            this.groupElementSource.Controls.Add(this.radioCurrentView);
            this.groupElementSource.Controls.Add(this.radioCurrentSelection);
            this.groupElementSource.Location = new System.Drawing.Point(152, 12);
            this.groupElementSource.Name = "groupElementSource";
            this.groupElementSource.Size = new System.Drawing.Size(608, 100);
            this.groupElementSource.TabIndex = 1;
            this.groupElementSource.TabStop = false;
            this.groupElementSource.Text = "Elements";
            //
            // radioEntireDocument
            //
            this.radioEntireDocument.AutoSize = true;
            this.radioEntireDocument.Location = new System.Drawing.Point(6, 66);
            this.radioEntireDocument.Name = "radioEntireDocument";
            this.radioEntireDocument.Size = new System.Drawing.Size(82, 17);
            this.radioEntireDocument.TabIndex = 3;
            this.radioEntireDocument.Text = "Entire Document";
            this.radioEntireDocument.UseVisualStyleBackColor = true;
            this.radioEntireDocument.CheckedChanged += new System.EventHandler(this.radioEntireDocument_CheckedChanged);
            //
            // radioCurrentView
            //
            this.radioCurrentView.AutoSize = true;
            this.radioCurrentView.Checked = true;
            this.radioCurrentView.Location = new System.Drawing.Point(6, 43);
            this.radioCurrentView.Name = "radioCurrentView";
            this.radioCurrentView.Size = new System.Drawing.Size(91, 17);
            this.radioCurrentView.TabIndex = 2;
            this.radioCurrentView.TabStop = true;
            this.radioCurrentView.Text = "Current View:  ";
            this.radioCurrentView.UseVisualStyleBackColor = true;
            this.radioCurrentView.CheckedChanged += new System.EventHandler(this.radioCurrentView_CheckedChanged);
            //
            // radioCurrentSelection
            //
            this.radioCurrentSelection.AutoSize = true;
            this.radioCurrentSelection.Location = new System.Drawing.Point(6, 20);
            this.radioCurrentSelection.Name = "radioCurrentSelection";
            this.radioCurrentSelection.Size = new System.Drawing.Size(118, 17);
            this.radioCurrentSelection.TabIndex = 1;
            this.radioCurrentSelection.Text = "Current Selection";
            this.radioCurrentSelection.UseVisualStyleBackColor = true;
            this.radioCurrentSelection.CheckedChanged += new System.EventHandler(this.radioCurrentSelection_CheckedChanged);
            //
            // labelEntities
            //
            this.labelEntities.AutoSize = true;
            this.labelEntities.Location = new System.Drawing.Point(12, 124);
            this.labelEntities.Name = "labelEntities";
            this.labelEntities.Size = new System.Drawing.Size(34, 13);
            this.labelEntities.TabIndex = 2;
            this.labelEntities.Text = "Type:";
            //
            // comboCaseType
            //
            this.comboCaseType.AutoCompleteCustomSource.AddRange(new string[] {
            "All",
            "Annotation Text",
            "Area Tag",
            "Family Instance",
            "Room",
            "Text Note",
            "View Name",
            "View Title On Sheet",
            "Wall Type"});
            this.comboCaseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCaseType.FormattingEnabled = true;
            this.comboCaseType.Location = new System.Drawing.Point(49, 121);
            this.comboCaseType.Name = "comboCaseType";
            this.comboCaseType.Size = new System.Drawing.Size(191, 21);
            this.comboCaseType.TabIndex = 3;
            this.comboCaseType.SelectedIndexChanged += new System.EventHandler(this.comboCaseType_SelectedIndexChanged);
            //
            // dataGridCaseInfo
            //
            this.dataGridCaseInfo.AllowUserToAddRows = false;
            this.dataGridCaseInfo.AllowUserToDeleteRows = false;
            this.dataGridCaseInfo.AllowUserToResizeRows = false;
            this.dataGridCaseInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridCaseInfo.AutoGenerateColumns = false;
            this.dataGridCaseInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCaseInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnIdExplorer,
            this.ColUpdate,
            this.colCaseType,
            this.ColumnId,
            this.ColumnRevitElementId,
            this.colText,
            this.colFixedText,
            this.colMatched});
            this.dataGridCaseInfo.DataSource = this.bindingElementCaseInfo;
            this.dataGridCaseInfo.Location = new System.Drawing.Point(12, 148);
            this.dataGridCaseInfo.Name = "dataGridCaseInfo";
            this.dataGridCaseInfo.RowHeadersVisible = false;
            this.dataGridCaseInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCaseInfo.Size = new System.Drawing.Size(748, 236);
            this.dataGridCaseInfo.TabIndex = 24;
            this.dataGridCaseInfo.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCaseInfo_CellContentDoubleClick);
            this.dataGridCaseInfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCaseInfo_CellValueChanged);
            //
            // checkHideMatched
            //
            this.checkHideMatched.AutoSize = true;
            this.checkHideMatched.Checked = true;
            this.checkHideMatched.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkHideMatched.Location = new System.Drawing.Point(257, 123);
            this.checkHideMatched.Name = "checkHideMatched";
            this.checkHideMatched.Size = new System.Drawing.Size(105, 17);
            this.checkHideMatched.TabIndex = 25;
            this.checkHideMatched.Text = "Hide Matched";
            this.checkHideMatched.UseVisualStyleBackColor = true;
            this.checkHideMatched.CheckedChanged += new System.EventHandler(this.checkHideMatched_CheckedChanged);
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(523, 390);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 26;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            //
            // buttonFixText
            //
            this.buttonFixText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFixText.Location = new System.Drawing.Point(604, 390);
            this.buttonFixText.Name = "buttonFixText";
            this.buttonFixText.Size = new System.Drawing.Size(75, 23);
            this.buttonFixText.TabIndex = 27;
            this.buttonFixText.Text = "OK";
            this.buttonFixText.UseVisualStyleBackColor = true;
            this.buttonFixText.Click += new System.EventHandler(this.buttonFixText_Click);
            //
            // buttonRefresh
            //
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRefresh.Location = new System.Drawing.Point(12, 390);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 28;
            this.buttonRefresh.Text = "Apply";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            //
            // ColumnIdExplorerAlt
            //
            this.ColumnIdExplorerAlt.DataPropertyName = "Id";
            this.ColumnIdExplorerAlt.HeaderText = "ColumnIdExplorer";
            this.ColumnIdExplorerAlt.Image = ((System.Drawing.Image)(resources.GetObject("ColumnIdExplorerAlt.Image")));
            this.ColumnIdExplorerAlt.Name = "ColumnIdExplorerAlt";
            this.ColumnIdExplorerAlt.ReadOnly = true;
            this.ColumnIdExplorerAlt.Width = 37;
            //
            // buttonCancel
            //
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(685, 390);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 29;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // ColumnIdExplorer
            //
            this.ColumnIdExplorer.HeaderText = "ColumnIdExplorer";
            this.ColumnIdExplorer.Image = ((System.Drawing.Image)(resources.GetObject("ColumnIdExplorer.Image")));
            this.ColumnIdExplorer.Name = "ColumnIdExplorer";
            this.ColumnIdExplorer.ReadOnly = true;
            this.ColumnIdExplorer.Width = 40;
            //
            // ColUpdate
            //
            this.ColUpdate.DataPropertyName = "UpdateText";
            this.ColUpdate.HeaderText = "Update";
            this.ColUpdate.Name = "ColUpdate";
            this.ColUpdate.Width = 50;
            //
            // colCaseType
            //
            this.colCaseType.DataPropertyName = "Type";
            this.colCaseType.HeaderText = "Type";
            this.colCaseType.Name = "colCaseType";
            this.colCaseType.ReadOnly = true;
            this.colCaseType.Width = 60;
            //
            // ColumnId
            //
            this.ColumnId.DataPropertyName = "Id";
            this.ColumnId.HeaderText = "Id";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Width = 93;
            //
            // ColumnRevitElementId
            //
            this.ColumnRevitElementId.DataPropertyName = "Id";
            this.ColumnRevitElementId.HeaderText = "Revit Element Id";
            this.ColumnRevitElementId.Name = "ColumnRevitElementId";
            this.ColumnRevitElementId.ReadOnly = true;
            //
            // colText
            //
            this.colText.DataPropertyName = "Text";
            this.colText.HeaderText = "Text";
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            this.colText.Width = 170;
            //
            // colFixedText
            //
            this.colFixedText.DataPropertyName = "FixedText";
            this.colFixedText.HeaderText = "Fixed Text";
            this.colFixedText.Name = "colFixedText";
            this.colFixedText.Width = 170;
            //
            // colMatched
            //
            this.colMatched.DataPropertyName = "Matched";
            this.colMatched.HeaderText = "Matched";
            this.colMatched.Name = "colMatched";
            this.colMatched.ReadOnly = true;
            this.colMatched.Width = 55;
            //
            // bindingElementCaseInfo
            //
            this.bindingElementCaseInfo.DataSource = typeof(ElementCaseInfo);
            //
            // FormCaseUpdate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 425);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonFixText);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.checkHideMatched);
            this.Controls.Add(this.dataGridCaseInfo);
            this.Controls.Add(this.comboCaseType);
            this.Controls.Add(this.labelEntities);
            this.Controls.Add(this.groupElementSource);
            this.Controls.Add(this.groupCaseType);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(603, 400);
            this.Name = "FormCaseUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Case Update";
            this.groupCaseType.ResumeLayout(false);
            this.groupCaseType.PerformLayout();
            this.groupElementSource.ResumeLayout(false);
            this.groupElementSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCaseInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingElementCaseInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
