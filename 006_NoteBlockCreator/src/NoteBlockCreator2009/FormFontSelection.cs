/*
 * WinForms dialog that lists the sorted names of the text types similar to a given note. On Apply
 * it assigns the type whose name matches the selection to the note, then closes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RevitUtils;

namespace NoteBlockCreator2009
{
    public class FormFontSelection : Form
    {
        private TextNote _note;
        /// <summary>
        /// Kept in original order while _nameList is sorted, so the two lists are matched by name,
        /// not by index.
        /// </summary>
        private List<Element> _elementList;
        private List<string> _nameList;
        private IContainer components;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.ComboBox comboBoxOriginView;

        public FormFontSelection(TextNote note)
        {
            _note = note;
            InitializeComponent();
            LoadElements();
        }

        private void LoadElements()
        {
            _elementList = new List<Element>();
            _nameList = new List<string>();
            foreach (Element element in _note.SimilarObjectTypes)
            {
                _elementList.Add(element);
                _nameList.Add(element.Name);
            }

            // With no similar types the combo box stays empty and Apply only closes the form.
            if (_nameList.Count > 0)
            {
                _nameList.Sort();
                comboBoxOriginView.DataSource = _nameList;
                comboBoxOriginView.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The loop has no break, so if several types share the selected name, the last one in
        /// _elementList is applied. With nothing selected the form just closes.
        /// </summary>
        private void OnReflectButtonClick(object sender, System.EventArgs e)
        {
            if (comboBoxOriginView.SelectedItem != null && comboBoxOriginView.SelectedItem.ToString() != string.Empty)
            {
                foreach (Element element in _elementList)
                {
                    if (element.Name == comboBoxOriginView.SelectedItem.ToString())
                    {
                        _note.TextNoteType = new TextNoteType(element.RevitElement);
                    }
                }
            }

            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed-size dialog: a drop-down list that cannot be typed into and an Apply
        /// button wired to OnReflectButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormFontSelection));
            this.buttonApply = new System.Windows.Forms.Button();
            this.comboBoxOriginView = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            this.buttonApply.Location = new System.Drawing.Point(340, 44);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.OnReflectButtonClick);
            this.comboBoxOriginView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOriginView.FormattingEnabled = true;
            this.comboBoxOriginView.Location = new System.Drawing.Point(12, 12);
            this.comboBoxOriginView.Name = "comboBoxOriginView";
            this.comboBoxOriginView.Size = new System.Drawing.Size(403, 21);
            this.comboBoxOriginView.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 72);
            this.Controls.Add(this.comboBoxOriginView);
            this.Controls.Add(this.buttonApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            this.Name = "FormFontSelection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormFontSelection";
            this.ResumeLayout(false);
        }
    }
}
