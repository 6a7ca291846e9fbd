namespace FamilyProcessor.Forms
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_OmniClassManager;
        private System.Windows.Forms.Button btn_Materials_Manager;
        private System.Windows.Forms.Button btn_Parameters_Manager;
        private System.Windows.Forms.Button btn_SharedParameterFile;
        private System.Windows.Forms.Button btn_AssignToFamilies;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btn_AssignToFamilies = new System.Windows.Forms.Button();
            this.btn_SharedParameterFile = new System.Windows.Forms.Button();
            this.btn_Parameters_Manager = new System.Windows.Forms.Button();
            this.btn_Materials_Manager = new System.Windows.Forms.Button();
            this.btn_OmniClassManager = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_AssignToFamilies
            // 
            this.btn_AssignToFamilies.Location = new System.Drawing.Point(0, 166);
            this.btn_AssignToFamilies.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_AssignToFamilies.Name = StringResolver.Lookup(1963588565);
            this.btn_AssignToFamilies.Size = new System.Drawing.Size(290, 59);
            this.btn_AssignToFamilies.TabIndex = 4;
            this.btn_AssignToFamilies.Text = StringResolver.Lookup(1963588556);
            this.btn_AssignToFamilies.UseVisualStyleBackColor = true;
            this.btn_AssignToFamilies.Click += new System.EventHandler(this.btn_AssignToFamilies_Click);
            // 
            // btn_SharedParameterFile
            // 
            this.btn_SharedParameterFile.Location = new System.Drawing.Point(-2, 278);
            this.btn_SharedParameterFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_SharedParameterFile.Name = StringResolver.Lookup(1963588583);
            this.btn_SharedParameterFile.Size = new System.Drawing.Size(290, 59);
            this.btn_SharedParameterFile.TabIndex = 3;
            this.btn_SharedParameterFile.Text = StringResolver.Lookup(1963588483);
            this.btn_SharedParameterFile.UseVisualStyleBackColor = true;
            this.btn_SharedParameterFile.Visible = false;
            this.btn_SharedParameterFile.Click += new System.EventHandler(this.btn_SharedParameterFile_Click);
            // 
            // btn_Parameters_Manager
            // 
            this.btn_Parameters_Manager.Location = new System.Drawing.Point(0, 110);
            this.btn_Parameters_Manager.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Parameters_Manager.Name = StringResolver.Lookup(1963588543);
            this.btn_Parameters_Manager.Size = new System.Drawing.Size(290, 59);
            this.btn_Parameters_Manager.TabIndex = 2;
            this.btn_Parameters_Manager.Text = StringResolver.Lookup(1963588433);
            this.btn_Parameters_Manager.UseVisualStyleBackColor = true;
            this.btn_Parameters_Manager.Click += new System.EventHandler(this.btn_Parameters_Manager_Click);
            // 
            // btn_Materials_Manager
            // 
            this.btn_Materials_Manager.Location = new System.Drawing.Point(0, 57);
            this.btn_Materials_Manager.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_Materials_Manager.Name = StringResolver.Lookup(1963588425);
            this.btn_Materials_Manager.Size = new System.Drawing.Size(290, 59);
            this.btn_Materials_Manager.TabIndex = 1;
            this.btn_Materials_Manager.Text = StringResolver.Lookup(1963588451);
            this.btn_Materials_Manager.UseVisualStyleBackColor = true;
            this.btn_Materials_Manager.Click += new System.EventHandler(this.btn_Materials_Manager_Click);
            // 
            // btn_OmniClassManager
            // 
            this.btn_OmniClassManager.Location = new System.Drawing.Point(0, 0);
            this.btn_OmniClassManager.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btn_OmniClassManager.Name = StringResolver.Lookup(1963588379);
            this.btn_OmniClassManager.Size = new System.Drawing.Size(290, 59);
            this.btn_OmniClassManager.TabIndex = 0;
            this.btn_OmniClassManager.Text = StringResolver.Lookup(1963588365);
            this.btn_OmniClassManager.UseVisualStyleBackColor = true;
            this.btn_OmniClassManager.Click += new System.EventHandler(this.btn_OmniClassManager_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.btn_AssignToFamilies);
            this.Controls.Add(this.btn_SharedParameterFile);
            this.Controls.Add(this.btn_Parameters_Manager);
            this.Controls.Add(this.btn_Materials_Manager);
            this.Controls.Add(this.btn_OmniClassManager);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = StringResolver.Lookup(1963588389);
            this.Size = new System.Drawing.Size(292, 694);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
