/*
 * A small modal form that asks whether to renumber rooms or sheets. It reports the choice through
 * RenameType after closing. With the control box hidden, the OK button is the form's only close
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RoomNumberUpdate
{
    public class FormRenumberSelection : Form
    {
        private IContainer components;
        private GroupBox groupBoxSelection;
        private RadioButton radioButtonSheets;
        private RadioButton radioButtonRooms;
        private Button _buttonOk;

        public FormRenumberSelection()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Checks only the Rooms button, so Sheets is returned whenever Rooms is not checked.
        /// </summary>
        public RenameType RenameType
        {
            get
            {
                if (this.radioButtonRooms.Checked)
                {
                    return RenameType.Rooms;
                }

                return RenameType.Sheets;
            }
        }

        /// <summary>
        /// Closes without setting a DialogResult, so callers read RenameType rather than the dialog
        /// result.
        /// </summary>
        private void _buttonOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormRenumberSelection));
            this.groupBoxSelection = new GroupBox();
            this.radioButtonSheets = new RadioButton();
            this.radioButtonRooms = new RadioButton();
            this._buttonOk = new Button();
            this.groupBoxSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSelection
            // 
            this.groupBoxSelection.Controls.Add(this.radioButtonSheets);
            this.groupBoxSelection.Controls.Add(this.radioButtonRooms);
            this.groupBoxSelection.Location = new Point(9, 12);
            this.groupBoxSelection.Name = "groupBoxSelection";
            this.groupBoxSelection.Size = new Size(152, 73);
            this.groupBoxSelection.TabIndex = 0;
            this.groupBoxSelection.TabStop = false;
            this.groupBoxSelection.Text = "Renumber";
            // 
            // radioButtonSheets
            // 
            this.radioButtonSheets.AutoSize = true;
            this.radioButtonSheets.Location = new Point(21, 42);
            this.radioButtonSheets.Name = "radioButtonSheets";
            this.radioButtonSheets.Size = new Size(110, 17);
            this.radioButtonSheets.TabIndex = 1;
            this.radioButtonSheets.TabStop = true;
            this.radioButtonSheets.Text = "Sheets";
            this.radioButtonSheets.UseVisualStyleBackColor = true;
            // 
            // radioButtonRooms
            // 
            this.radioButtonRooms.AutoSize = true;
            this.radioButtonRooms.Location = new Point(21, 19);
            this.radioButtonRooms.Name = "radioButtonRooms";
            this.radioButtonRooms.Size = new Size(110, 17);
            this.radioButtonRooms.TabIndex = 0;
            this.radioButtonRooms.TabStop = true;
            this.radioButtonRooms.Text = "Rooms";
            this.radioButtonRooms.UseVisualStyleBackColor = true;
            // 
            // _buttonOk
            // 
            this._buttonOk.Location = new Point(48, 91);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new Size(75, 23);
            this._buttonOk.TabIndex = 1;
            this._buttonOk.Text = "OK";
            this._buttonOk.UseVisualStyleBackColor = true;
            this._buttonOk.Click += new EventHandler(this._buttonOk_Click);
            // 
            // FormRenumberSelection
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(170, 119);
            this.ControlBox = false;
            this.Controls.Add(this._buttonOk);
            this.Controls.Add(this.groupBoxSelection);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "FormRenumberSelection";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Renumber";
            this.groupBoxSelection.ResumeLayout(false);
            this.groupBoxSelection.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
