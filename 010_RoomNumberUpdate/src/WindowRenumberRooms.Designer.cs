namespace RoomNumberUpdate
{
    partial class WindowRenumberRooms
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowRenumberRooms));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonShowElements = new System.Windows.Forms.Button();
            this.roomDataGridView = new System.Windows.Forms.DataGridView();
            this.Renumber = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RoomName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sheet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBoxPrefix = new System.Windows.Forms.TextBox();
            this.labelPrefix = new System.Windows.Forms.Label();
            this.labelStart = new System.Windows.Forms.Label();
            this.textBoxStart = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelInsertIn = new System.Windows.Forms.Label();
            this.comboBoxInsertIn = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.roomDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(175, 296);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(329, 296);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(407, 296);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonShowElements
            // 
            this.buttonShowElements.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShowElements.Location = new System.Drawing.Point(252, 296);
            this.buttonShowElements.Name = "buttonShowElements";
            this.buttonShowElements.Size = new System.Drawing.Size(75, 23);
            this.buttonShowElements.TabIndex = 9;
            this.buttonShowElements.Text = "Show All";
            this.buttonShowElements.UseVisualStyleBackColor = true;
            this.buttonShowElements.Click += new System.EventHandler(this.buttonShowElements_Click);
            // 
            // roomDataGridView
            // 
            this.roomDataGridView.AllowUserToAddRows = false;
            this.roomDataGridView.AllowUserToDeleteRows = false;
            this.roomDataGridView.AllowUserToResizeRows = false;
            this.roomDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roomDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.roomDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Renumber,
            this.Number,
            this.RoomName,
            this.NewNumber,
            this.ID,
            this.Sheet});
            this.roomDataGridView.Location = new System.Drawing.Point(13, 72);
            this.roomDataGridView.Name = "roomDataGridView";
            this.roomDataGridView.RowHeadersVisible = false;
            this.roomDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.roomDataGridView.Size = new System.Drawing.Size(469, 213);
            this.roomDataGridView.TabIndex = 24;
            this.roomDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.roomDataGridView_CellClick);
            // 
            // Renumber
            // 
            this.Renumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Renumber.DataPropertyName = "Update";
            this.Renumber.FalseValue = "false";
            this.Renumber.HeaderText = "Renumber";
            this.Renumber.IndeterminateValue = "";
            this.Renumber.Name = "Renumber";
            this.Renumber.TrueValue = "true";
            this.Renumber.Width = 48;
            // 
            // Number
            // 
            this.Number.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Number.DataPropertyName = "Number";
            this.Number.HeaderText = "Nr.";
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            this.Number.Width = 84;
            // 
            // RoomName
            // 
            this.RoomName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.RoomName.DataPropertyName = "Name";
            this.RoomName.HeaderText = "Name";
            this.RoomName.Name = "Name";
            this.RoomName.ReadOnly = true;
            this.RoomName.Width = 97;
            // 
            // NewNumber
            // 
            this.NewNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.NewNumber.DataPropertyName = "NewNumber";
            this.NewNumber.HeaderText = "New Nr.";
            this.NewNumber.Name = "NewNumber";
            this.NewNumber.Width = 87;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // Sheet
            // 
            this.Sheet.DataPropertyName = "Sheet";
            this.Sheet.HeaderText = "Sheet";
            this.Sheet.Name = "Sheet";
            this.Sheet.ReadOnly = true;
            this.Sheet.Visible = false;
            // 
            // textBoxPrefix
            // 
            this.textBoxPrefix.Location = new System.Drawing.Point(104, 6);
            this.textBoxPrefix.Name = "textBoxPrefix";
            this.textBoxPrefix.Size = new System.Drawing.Size(100, 20);
            this.textBoxPrefix.TabIndex = 25;
            // 
            // labelPrefix
            // 
            this.labelPrefix.AutoSize = true;
            this.labelPrefix.Location = new System.Drawing.Point(12, 9);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(86, 13);
            this.labelPrefix.TabIndex = 26;
            this.labelPrefix.Text = "Prefix new Nr.:";
            // 
            // labelStart
            // 
            this.labelStart.AutoSize = true;
            this.labelStart.Location = new System.Drawing.Point(12, 37);
            this.labelStart.Name = "labelStart";
            this.labelStart.Size = new System.Drawing.Size(57, 13);
            this.labelStart.TabIndex = 27;
            this.labelStart.Text = "Start value:";
            // 
            // textBoxStart
            // 
            this.textBoxStart.Location = new System.Drawing.Point(104, 33);
            this.textBoxStart.Name = "textBoxStart";
            this.textBoxStart.Size = new System.Drawing.Size(50, 20);
            this.textBoxStart.TabIndex = 28;
            this.textBoxStart.Text = "1";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(329, 31);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(150, 23);
            this.buttonOk.TabIndex = 29;
            this.buttonOk.Text = "Propose numbers >>";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler((sender, e) => {
                try
                {
                    if (currentRoom != null)
                    {
                        AutomaticProposeAfterRoom();
                    }
                    else
                    {
                        AutomaticProposeOfRoomNumbers();
                    }
                }
                catch (System.Exception ex)
                {
                    RoomNumberUpdateCommand.ShowErrorDialog(ex);
                }
            });
            // 
            // labelInsertIn
            // 
            this.labelInsertIn.AutoSize = true;
            this.labelInsertIn.Location = new System.Drawing.Point(210, 9);
            this.labelInsertIn.Name = "labelInsertIn";
            this.labelInsertIn.Size = new System.Drawing.Size(67, 13);
            this.labelInsertIn.TabIndex = 30;
            this.labelInsertIn.Text = "Insert after nr.";
            // 
            // comboBoxInsertIn
            // 
            this.comboBoxInsertIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInsertIn.FormattingEnabled = true;
            this.comboBoxInsertIn.Location = new System.Drawing.Point(283, 5);
            this.comboBoxInsertIn.Name = "comboBoxInsertIn";
            this.comboBoxInsertIn.Size = new System.Drawing.Size(196, 21);
            this.comboBoxInsertIn.TabIndex = 31;
            // 
            // WindowRenumberRooms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 326);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxInsertIn);
            this.Controls.Add(this.labelInsertIn);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxStart);
            this.Controls.Add(this.labelStart);
            this.Controls.Add(this.labelPrefix);
            this.Controls.Add(this.textBoxPrefix);
            this.Controls.Add(this.roomDataGridView);
            this.Controls.Add(this.buttonShowElements);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WindowRenumberRooms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rooms Renumber";
            ((System.ComponentModel.ISupportInitialize)(this.roomDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonShowElements;
        private System.Windows.Forms.DataGridView roomDataGridView;
        private System.Windows.Forms.TextBox textBoxPrefix;
        private System.Windows.Forms.Label labelPrefix;
        private System.Windows.Forms.Label labelStart;
        private System.Windows.Forms.TextBox textBoxStart;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label labelInsertIn;
        private System.Windows.Forms.ComboBox comboBoxInsertIn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Renumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn RoomName;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sheet;
    }
}
