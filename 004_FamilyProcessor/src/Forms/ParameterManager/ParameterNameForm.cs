/*
 * Asks for a parameter name in a small dialog. OK rejects a blank entry with a Revit task dialog
 * and keeps the form open. Otherwise it stores the text, sets DialogResult to OK and closes.
 * ParameterName stays null until a name is accepted.
 */
namespace FamilyProcessor.Forms.ParameterManager
{
    using Autodesk.Revit.UI;
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// The form to choose the name of the parameter.
    /// </summary>
    public class ParameterNameForm : Form
    {
        /// <summary>
        /// The name of the parameter.
        /// </summary>
        private string m_ParameterName;
        private IContainer components;
        private Button OK_button;
        private TextBox Txt_ParameterName;
        private Label IncludeCategoriesLabel;

        /// <summary>
        /// The constructor of the form.
        /// </summary>
        public ParameterNameForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The name of the parameter.
        /// </summary>
        public string ParameterName
        {
            // Null if the dialog closed without a successful OK.
            get { return this.m_ParameterName; }
        }

        private void Set_ParameterName(string e)
        {
            this.m_ParameterName = e;
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // IsNullOrWhiteSpace also covers empty text, so input like "   " is rejected. Accepted
            // text is stored untrimmed.
            if (string.IsNullOrEmpty(this.Txt_ParameterName.Text) || string.IsNullOrWhiteSpace(this.Txt_ParameterName.Text))
            {
                TaskDialog.Show("Fill in the blanks", "The name of the parameter is empty!");
            }
            else
            {
                this.Set_ParameterName(this.Txt_ParameterName.Text);
                // Setting DialogResult tells a ShowDialog caller the name was confirmed; closing
                // any other way leaves no OK result.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.OK_button = new System.Windows.Forms.Button();
            this.Txt_ParameterName = new System.Windows.Forms.TextBox();
            this.IncludeCategoriesLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // OK_button
            // 
            this.OK_button.Location = new System.Drawing.Point(283, 94);
            this.OK_button.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(150, 23);
            this.OK_button.TabIndex = 30;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.Button_OK_Click);
            // 
            // Txt_ParameterName
            // 
            this.Txt_ParameterName.Location = new System.Drawing.Point(17, 54);
            this.Txt_ParameterName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Txt_ParameterName.Name = "Txt_ParameterName";
            this.Txt_ParameterName.Size = new System.Drawing.Size(416, 20);
            this.Txt_ParameterName.TabIndex = 29;
            // 
            // IncludeCategoriesLabel
            // 
            this.IncludeCategoriesLabel.AutoSize = true;
            this.IncludeCategoriesLabel.Location = new System.Drawing.Point(13, 25);
            this.IncludeCategoriesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.IncludeCategoriesLabel.Name = "IncludeCategoriesLabel";
            this.IncludeCategoriesLabel.Size = new System.Drawing.Size(122, 13);
            this.IncludeCategoriesLabel.TabIndex = 28;
            this.IncludeCategoriesLabel.Text = "Type the parameter name:";
            // 
            // ParameterNameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 129);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.Txt_ParameterName);
            this.Controls.Add(this.IncludeCategoriesLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterNameForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameter Name Form";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
