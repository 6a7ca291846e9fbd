namespace FamilyProcessor.Forms.SaveAndShareForms {
    partial class LogForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.selectedFamiliesLabel = new System.Windows.Forms.Label();
            this.finalActionListBox = new System.Windows.Forms.ListBox();
            this.fullPathListLabel = new System.Windows.Forms.Label();
            this.customSuffixInputTextBox = new System.Windows.Forms.TextBox();
            this.customSuffixCheckBox = new System.Windows.Forms.CheckBox();
            this.customFolderSelectionButton = new System.Windows.Forms.Button();
            this.customFolderPathTextBox = new System.Windows.Forms.TextBox();
            this.customFolderNameTextBox = new System.Windows.Forms.TextBox();
            this.originalFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.customFolderCheckBox = new System.Windows.Forms.CheckBox();
            this.removeSelectedButton = new System.Windows.Forms.Button();
            this.clearListButton = new System.Windows.Forms.Button();
            this.actionOrderLabel = new System.Windows.Forms.Label();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.removeActionButton = new System.Windows.Forms.Button();
            this.executeButton = new System.Windows.Forms.Button();
            this.customFolderPathFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.actionCommandListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();

            this.selectedFamiliesLabel.AutoSize = true;
            this.selectedFamiliesLabel.Location = new System.Drawing.Point(13, 12);
            this.selectedFamiliesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.selectedFamiliesLabel.Name = "selectedFamiliesLabel";
            this.selectedFamiliesLabel.Size = new System.Drawing.Size(148, 13);
            this.selectedFamiliesLabel.TabIndex = 1;
            this.selectedFamiliesLabel.Text = "Acțiunile ce vor fi executate:";

            this.finalActionListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right))));
            this.finalActionListBox.FormattingEnabled = true;
            this.finalActionListBox.Location = new System.Drawing.Point(254, 31);
            this.finalActionListBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.finalActionListBox.Name = "finalActionListBox";
            this.finalActionListBox.Size = new System.Drawing.Size(431, 342);
            this.finalActionListBox.TabIndex = 2;

            this.fullPathListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.fullPathListLabel.AutoSize = true;
            this.fullPathListLabel.Location = new System.Drawing.Point(254, 12);
            this.fullPathListLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.fullPathListLabel.Name = "fullPathListLabel";
            this.fullPathListLabel.Size = new System.Drawing.Size(83, 13);
            this.fullPathListLabel.TabIndex = 3;
            this.fullPathListLabel.Text = "Lista de salvare:";

            this.customSuffixInputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customSuffixInputTextBox.Location = new System.Drawing.Point(413, 465);
            this.customSuffixInputTextBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customSuffixInputTextBox.Name = "customSuffixInputTextBox";
            this.customSuffixInputTextBox.Size = new System.Drawing.Size(76, 20);
            this.customSuffixInputTextBox.TabIndex = 28;

            this.customSuffixCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customSuffixCheckBox.AutoSize = true;
            this.customSuffixCheckBox.Location = new System.Drawing.Point(252, 465);
            this.customSuffixCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customSuffixCheckBox.Name = "customSuffixCheckBox";
            this.customSuffixCheckBox.Size = new System.Drawing.Size(140, 17);
            this.customSuffixCheckBox.TabIndex = 27;
            this.customSuffixCheckBox.Text = "Salvează cu sufixul:";
            this.customSuffixCheckBox.UseVisualStyleBackColor = true;

            this.customFolderSelectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customFolderSelectionButton.Location = new System.Drawing.Point(493, 419);
            this.customFolderSelectionButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customFolderSelectionButton.Name = "customFolderSelectionButton";
            this.customFolderSelectionButton.Size = new System.Drawing.Size(90, 23);
            this.customFolderSelectionButton.TabIndex = 26;
            this.customFolderSelectionButton.Text = "Selectează";
            this.customFolderSelectionButton.UseVisualStyleBackColor = true;
            this.customFolderSelectionButton.Click += new System.EventHandler((object sender, System.EventArgs e) => {
                if(this.customFolderPathFolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.customFolderPathTextBox.Text = this.customFolderPathFolderBrowserDialog.SelectedPath;
                }
            });

            this.customFolderPathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customFolderPathTextBox.Enabled = false;
            this.customFolderPathTextBox.Location = new System.Drawing.Point(413, 418);
            this.customFolderPathTextBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customFolderPathTextBox.Name = "customFolderPathTextBox";
            this.customFolderPathTextBox.Size = new System.Drawing.Size(76, 20);
            this.customFolderPathTextBox.TabIndex = 25;

            this.customFolderNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customFolderNameTextBox.Location = new System.Drawing.Point(413, 442);
            this.customFolderNameTextBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customFolderNameTextBox.Name = "customFolderNameTextBox";
            this.customFolderNameTextBox.Size = new System.Drawing.Size(76, 20);
            this.customFolderNameTextBox.TabIndex = 24;

            this.originalFolderCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.originalFolderCheckBox.AutoSize = true;
            this.originalFolderCheckBox.Location = new System.Drawing.Point(252, 444);
            this.originalFolderCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.originalFolderCheckBox.Name = "originalFolderCheckBox";
            this.originalFolderCheckBox.Size = new System.Drawing.Size(141, 17);
            this.originalFolderCheckBox.TabIndex = 23;
            this.originalFolderCheckBox.Text = "Salvează cu prefixul:";
            this.originalFolderCheckBox.UseVisualStyleBackColor = true;

            this.customFolderCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customFolderCheckBox.AutoSize = true;
            this.customFolderCheckBox.Location = new System.Drawing.Point(252, 419);
            this.customFolderCheckBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.customFolderCheckBox.Name = "customFolderCheckBox";
            this.customFolderCheckBox.Size = new System.Drawing.Size(157, 17);
            this.customFolderCheckBox.TabIndex = 22;
            this.customFolderCheckBox.Text = "Salvează în al doilea cale:";
            this.customFolderCheckBox.UseVisualStyleBackColor = true;

            this.customFolderCheckBox.CheckedChanged += new System.EventHandler(this.SecondaryFolderCheckedChanged);

            this.removeSelectedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeSelectedButton.Location = new System.Drawing.Point(421, 377);
            this.removeSelectedButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.removeSelectedButton.Name = "removeSelectedButton";
            this.removeSelectedButton.Size = new System.Drawing.Size(130, 23);
            this.removeSelectedButton.TabIndex = 29;
            this.removeSelectedButton.Text = "Șterge selectate";
            this.removeSelectedButton.UseVisualStyleBackColor = true;
            this.removeSelectedButton.Click += new System.EventHandler(this.RemoveSelectedButtonClick);

            this.clearListButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearListButton.Location = new System.Drawing.Point(555, 377);
            this.clearListButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.clearListButton.Name = "clearListButton";
            this.clearListButton.Size = new System.Drawing.Size(130, 23);
            this.clearListButton.TabIndex = 30;
            this.clearListButton.Text = "Șterge listă";
            this.clearListButton.UseVisualStyleBackColor = true;
            this.clearListButton.Click += new System.EventHandler((object sender, System.EventArgs e) => {
                this.finalActionListBox.DataSource = null;
                this.finalActionListBox.Refresh();
            });

            this.actionOrderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.actionOrderLabel.AutoSize = true;
            this.actionOrderLabel.Location = new System.Drawing.Point(14, 404);
            this.actionOrderLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.actionOrderLabel.Name = "actionOrderLabel";
            this.actionOrderLabel.Size = new System.Drawing.Size(66, 13);
            this.actionOrderLabel.TabIndex = 31;
            this.actionOrderLabel.Text = "Ordinea:";

            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.moveDownButton.Location = new System.Drawing.Point(16, 419);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(90, 23);
            this.moveDownButton.TabIndex = 32;
            this.moveDownButton.Text = "În jos";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.MoveDownButtonClick);

            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.moveUpButton.Location = new System.Drawing.Point(111, 419);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(90, 23);
            this.moveUpButton.TabIndex = 33;
            this.moveUpButton.Text = "În sus";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.MoveUpButtonClick);

            this.removeActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeActionButton.Location = new System.Drawing.Point(16, 377);
            this.removeActionButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.removeActionButton.Name = "removeActionButton";
            this.removeActionButton.Size = new System.Drawing.Size(130, 23);
            this.removeActionButton.TabIndex = 34;
            this.removeActionButton.Text = "Șterge acțiunea";
            this.removeActionButton.UseVisualStyleBackColor = true;
            this.removeActionButton.Click += new System.EventHandler(this.RemoveActionButtonClick);

            this.executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.executeButton.Location = new System.Drawing.Point(555, 463);
            this.executeButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.executeButton.Name = "executeButton";
            this.executeButton.Size = new System.Drawing.Size(130, 23);
            this.executeButton.TabIndex = 35;
            this.executeButton.Text = "Execută";
            this.executeButton.UseVisualStyleBackColor = true;
            this.executeButton.Click += new System.EventHandler(this.ExecuteButtonClick);

            this.actionCommandListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actionCommandListBox.DisplayMember = string.Empty;
            this.actionCommandListBox.FormattingEnabled = true;
            this.actionCommandListBox.Location = new System.Drawing.Point(16, 31);
            this.actionCommandListBox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.actionCommandListBox.Name = "actionCommandListBox";
            this.actionCommandListBox.Size = new System.Drawing.Size(216, 342);
            this.actionCommandListBox.TabIndex = 36;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.actionCommandListBox);
            this.Controls.Add(this.executeButton);
            this.Controls.Add(this.removeActionButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.actionOrderLabel);
            this.Controls.Add(this.clearListButton);
            this.Controls.Add(this.removeSelectedButton);
            this.Controls.Add(this.customSuffixInputTextBox);
            this.Controls.Add(this.customSuffixCheckBox);
            this.Controls.Add(this.customFolderSelectionButton);
            this.Controls.Add(this.customFolderPathTextBox);
            this.Controls.Add(this.customFolderNameTextBox);
            this.Controls.Add(this.originalFolderCheckBox);
            this.Controls.Add(this.customFolderCheckBox);
            this.Controls.Add(this.fullPathListLabel);
            this.Controls.Add(this.finalActionListBox);
            this.Controls.Add(this.selectedFamiliesLabel);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "LogForm";
            this.Size = new System.Drawing.Size(687, 492);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label selectedFamiliesLabel;
        private System.Windows.Forms.ListBox finalActionListBox;
        private System.Windows.Forms.Label fullPathListLabel;
        private System.Windows.Forms.TextBox customSuffixInputTextBox;
        private System.Windows.Forms.CheckBox customSuffixCheckBox;
        private System.Windows.Forms.Button customFolderSelectionButton;
        private System.Windows.Forms.TextBox customFolderPathTextBox;
        private System.Windows.Forms.TextBox customFolderNameTextBox;
        private System.Windows.Forms.CheckBox originalFolderCheckBox;
        private System.Windows.Forms.CheckBox customFolderCheckBox;
        private System.Windows.Forms.Button removeSelectedButton;
        private System.Windows.Forms.Button clearListButton;
        private System.Windows.Forms.Label actionOrderLabel;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button removeActionButton;
        private System.Windows.Forms.Button executeButton;
        private System.Windows.Forms.FolderBrowserDialog customFolderPathFolderBrowserDialog;
        private System.Windows.Forms.ListBox actionCommandListBox;
    }
}
