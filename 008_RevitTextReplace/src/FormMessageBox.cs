/*
 * A small message form with a text label and either Yes/No buttons or a single OK button. The
 * constructor sets the text and caption, hides OK and presets DialogResult to No. YesNoOption then
 * picks which buttons show, and each button stores its own DialogResult and closes the form. The
 * form has no control box and stays topmost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RevitTextReplace
{
    public class FormMessageBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button buttonOk;

        /// <summary>
        /// With the designer defaults, Yes and No stay visible, so a new form is a Yes/No prompt
        /// until YesNoOption is set to false.
        /// </summary>
        public FormMessageBox(string message, string headerMessage)
        {
            InitializeComponent();
            this.Text = headerMessage;
            this.Message = message;
            this.buttonOk.Enabled = false;
            this.buttonOk.Visible = false;
            this.DialogResult = DialogResult.No;
        }

        public string Message
        {
            get
            {
                return labelMessage.Text;
            }
            set
            {
                this.labelMessage.Text = value;
            }
        }

        public string HeaderMessage
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Write-only: after each assignment, exactly one of the two button sets is visible and
        /// enabled.
        /// </summary>
        public bool YesNoOption
        {
            set
            {
                if (value == true)
                {
                    buttonYes.Enabled = true;
                    buttonYes.Visible = true;
                    buttonNo.Enabled = true;
                    buttonNo.Visible = true;
                    buttonOk.Enabled = false;
                    buttonOk.Visible = false;
                }
                else
                {
                    buttonYes.Enabled = false;
                    buttonYes.Visible = false;
                    buttonNo.Enabled = false;
                    buttonNo.Visible = false;
                    buttonOk.Enabled = true;
                    buttonOk.Visible = true;
                }
            }
        }


        private void buttonYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;

            Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs on both showing and hiding, raising the form above its siblings each time it
        /// becomes visible.
        /// </summary>
        private void FormMessageBox_VisibleChanged(object sender, EventArgs e)
        {
            BringToFront();
        }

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

        /// <summary>
        /// OK sits at x 93 with width 75, so its centre at 130.5 is close to the middle (132.5) of
        /// the 265-wide client area. It fills the gap between Yes at 54 and No at 135, all on row y
        /// 74. The form's icon comes from its resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageBox));
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(54, 74);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 23);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(135, 74);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(75, 23);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(241, 50);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Tag = string.Empty;
            this.labelMessage.Text = "Message";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(93, 74);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // FormMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(265, 109);
            this.ControlBox = false;
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.FormMessageBox_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
