namespace RoomNumberUpdate
{
    partial class WindowSelectionType
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowSelectionType));
            this.groupBoxRenamingNumbers = new System.Windows.Forms.GroupBox();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonLevelSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonOrderSelect = new System.Windows.Forms.RadioButton();
            this.radioButtonWindowSelect = new System.Windows.Forms.RadioButton();
            this.groupBoxNewNumbers = new System.Windows.Forms.GroupBox();
            this.radioButtonMethodInsertNumber = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedOrder = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxPhase = new System.Windows.Forms.ComboBox();
            this.groupBoxRenamingNumbers.SuspendLayout();
            this.groupBoxNewNumbers.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRenamingNumbers
            // 
            this.groupBoxRenamingNumbers.Controls.Add(this.radioButtonAll);
            this.groupBoxRenamingNumbers.Controls.Add(this.radioButtonLevelSelect);
            this.groupBoxRenamingNumbers.Controls.Add(this.radioButtonOrderSelect);
            this.groupBoxRenamingNumbers.Controls.Add(this.radioButtonWindowSelect);
            this.groupBoxRenamingNumbers.Location = new System.Drawing.Point(12, 59);
            this.groupBoxRenamingNumbers.Name = "groupBoxRenamingNumbers";
            this.groupBoxRenamingNumbers.Size = new System.Drawing.Size(235, 116);
            this.groupBoxRenamingNumbers.TabIndex = 0;
            this.groupBoxRenamingNumbers.TabStop = false;
            this.groupBoxRenamingNumbers.Text = "Renumbering";
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(11, 65);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(72, 17);
            this.radioButtonAll.TabIndex = 3;
            this.radioButtonAll.Text = "All rooms";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonLevelSelect
            // 
            this.radioButtonLevelSelect.AutoSize = true;
            this.radioButtonLevelSelect.Location = new System.Drawing.Point(11, 42);
            this.radioButtonLevelSelect.Name = "radioButtonLevelSelect";
            this.radioButtonLevelSelect.Size = new System.Drawing.Size(138, 17);
            this.radioButtonLevelSelect.TabIndex = 2;
            this.radioButtonLevelSelect.Text = "Rooms on selected levels";
            this.radioButtonLevelSelect.UseVisualStyleBackColor = true;
            // 
            // radioButtonOrderSelect
            // 
            this.radioButtonOrderSelect.AutoSize = true;
            this.radioButtonOrderSelect.Location = new System.Drawing.Point(11, 87);
            this.radioButtonOrderSelect.Name = "radioButtonOrderSelect";
            this.radioButtonOrderSelect.Size = new System.Drawing.Size(127, 17);
            this.radioButtonOrderSelect.TabIndex = 1;
            this.radioButtonOrderSelect.Text = "in order of seletion";
            this.radioButtonOrderSelect.UseVisualStyleBackColor = true;
            // 
            // radioButtonWindowSelect
            // 
            this.radioButtonWindowSelect.AutoSize = true;
            this.radioButtonWindowSelect.Checked = true;
            this.radioButtonWindowSelect.Location = new System.Drawing.Point(11, 19);
            this.radioButtonWindowSelect.Name = "radioButtonWindowSelect";
            this.radioButtonWindowSelect.Size = new System.Drawing.Size(133, 17);
            this.radioButtonWindowSelect.TabIndex = 0;
            this.radioButtonWindowSelect.TabStop = true;
            this.radioButtonWindowSelect.Text = "Rooms in active view";
            this.radioButtonWindowSelect.UseVisualStyleBackColor = true;
            // 
            // groupBoxNewNumbers
            // 
            this.groupBoxNewNumbers.Controls.Add(this.radioButtonMethodInsertNumber);
            this.groupBoxNewNumbers.Controls.Add(this.radioButtonSelectedOrder);
            this.groupBoxNewNumbers.Location = new System.Drawing.Point(12, 181);
            this.groupBoxNewNumbers.Name = "groupBoxNewNumbers";
            this.groupBoxNewNumbers.Size = new System.Drawing.Size(235, 73);
            this.groupBoxNewNumbers.TabIndex = 2;
            this.groupBoxNewNumbers.TabStop = false;
            this.groupBoxNewNumbers.Text = "Calculation";
            // 
            // radioButtonMethodInsertNumber
            // 
            this.radioButtonMethodInsertNumber.AutoSize = true;
            this.radioButtonMethodInsertNumber.Location = new System.Drawing.Point(11, 42);
            this.radioButtonMethodInsertNumber.Name = "radioButtonMethodInsertNumber";
            this.radioButtonMethodInsertNumber.Size = new System.Drawing.Size(122, 17);
            this.radioButtonMethodInsertNumber.TabIndex = 1;
            this.radioButtonMethodInsertNumber.Text = "Insert new number";
            this.radioButtonMethodInsertNumber.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelectedOrder
            // 
            this.radioButtonSelectedOrder.AutoSize = true;
            this.radioButtonSelectedOrder.Checked = true;
            this.radioButtonSelectedOrder.Location = new System.Drawing.Point(11, 19);
            this.radioButtonSelectedOrder.Name = "radioButtonSelectedOrder";
            this.radioButtonSelectedOrder.Size = new System.Drawing.Size(155, 17);
            this.radioButtonSelectedOrder.TabIndex = 0;
            this.radioButtonSelectedOrder.TabStop = true;
            this.radioButtonSelectedOrder.Text = "from 1 for selected order";
            this.radioButtonSelectedOrder.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(172, 260);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(94, 260);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(13, 260);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 5;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxPhase);
            this.groupBox1.Location = new System.Drawing.Point(13, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(234, 41);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "For Phase:";
            // 
            // comboBoxPhase
            // 
            this.comboBoxPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPhase.FormattingEnabled = true;
            this.comboBoxPhase.Location = new System.Drawing.Point(10, 14);
            this.comboBoxPhase.Name = "comboBoxPhase";
            this.comboBoxPhase.Size = new System.Drawing.Size(218, 21);
            this.comboBoxPhase.TabIndex = 0;
            // 
            // WindowSelectionType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(259, 296);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxNewNumbers);
            this.Controls.Add(this.groupBoxRenamingNumbers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WindowSelectionType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Renumber rooms";
            this.groupBoxRenamingNumbers.ResumeLayout(false);
            this.groupBoxRenamingNumbers.PerformLayout();
            this.groupBoxNewNumbers.ResumeLayout(false);
            this.groupBoxNewNumbers.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxRenamingNumbers;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonLevelSelect;
        private System.Windows.Forms.RadioButton radioButtonOrderSelect;
        private System.Windows.Forms.RadioButton radioButtonWindowSelect;
        private System.Windows.Forms.GroupBox groupBoxNewNumbers;
        private System.Windows.Forms.RadioButton radioButtonMethodInsertNumber;
        private System.Windows.Forms.RadioButton radioButtonSelectedOrder;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxPhase;


    }
}
