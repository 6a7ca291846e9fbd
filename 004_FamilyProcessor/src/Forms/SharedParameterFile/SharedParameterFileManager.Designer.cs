namespace FamilyProcessor.Forms.SharedParameterFile
{
    partial class SharedParameterFileManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CreateSharedParameter = new System.Windows.Forms.Button();
            this.SwapPrameterField = new System.Windows.Forms.Button();
            this.MergeFiles = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CreateSharedParameter
            // 
            this.CreateSharedParameter.Location = new System.Drawing.Point(93, 36);
            this.CreateSharedParameter.Name = "CreateSharedParameter";
            this.CreateSharedParameter.Size = new System.Drawing.Size(165, 88);
            this.CreateSharedParameter.TabIndex = 0;
            this.CreateSharedParameter.Text = "Swap Parameter Field";
            this.CreateSharedParameter.UseVisualStyleBackColor = true;
            this.CreateSharedParameter.Click += new System.EventHandler(this.SwapPrameterField_Click);
            // 
            // SwapPrameterField
            // 
            this.SwapPrameterField.Location = new System.Drawing.Point(93, 142);
            this.SwapPrameterField.Name = "SwapPrameterField";
            this.SwapPrameterField.Size = new System.Drawing.Size(165, 88);
            this.SwapPrameterField.TabIndex = 1;
            this.SwapPrameterField.Text = "Change Parameter Name";
            this.SwapPrameterField.UseVisualStyleBackColor = true;
            this.SwapPrameterField.Click += new System.EventHandler(this.CreateSharedParameter_Click);
            // 
            // MergeFiles
            // 
            this.MergeFiles.Location = new System.Drawing.Point(93, 251);
            this.MergeFiles.Name = "MergeFiles";
            this.MergeFiles.Size = new System.Drawing.Size(165, 88);
            this.MergeFiles.TabIndex = 2;
            this.MergeFiles.Text = "Merge Files";
            this.MergeFiles.UseVisualStyleBackColor = true;
            this.MergeFiles.Click += new System.EventHandler(this.MergeFiles_Click);
            // 
            // SharedParameterFileManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 403);
            this.Controls.Add(this.MergeFiles);
            this.Controls.Add(this.SwapPrameterField);
            this.Controls.Add(this.CreateSharedParameter);
            this.Name = "SharedParameterFileManager";
            this.Text = "Shared Parameter File Manager";
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button CreateSharedParameter;
        private System.Windows.Forms.Button SwapPrameterField;
        private System.Windows.Forms.Button MergeFiles;
    }
}
