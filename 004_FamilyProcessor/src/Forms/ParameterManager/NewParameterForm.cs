/*
 * Collects a new parameter's name and type. Choosing a discipline fills the type combo box with
 * that discipline's types. The Add button validates the input and stores it in ParameterName and
 * ParameterType for the host to read; both stay unset until a click passes both checks.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Utils;
using System;
using System.Linq;
using System.Windows.Forms;

namespace FamilyProcessor.Forms.ParameterManager
{
    public class NewParameterForm : UserControl
    {
        #region Variables
        #endregion
        #region Properties
        public string ParameterName { get; set; }
        public ParameterType ParameterType { get; set; }
        #endregion

        public NewParameterForm()
        {
            InitializeComponent();
            // These names must match the Label and Type properties of the anonymous items built in
            // the discipline handler, where FamilyType gets the fixed label "Family Type" instead
            // of a LabelUtils label.
            this.ComboBox_ParameterTypes.DisplayMember = "Label";
            this.ComboBox_ParameterTypes.ValueMember = "Type";
            this.ComboBox_ParameterTypes.SelectedValue = typeof(ParameterType);
            // Setting DataSource and then SelectedItem changes the discipline selection, which
            // fires the handler attached in InitializeComponent and fills the type list.
            this.ComboBox_ParameterDiscipline.DataSource = ParameterUtils.GetDisciplines();
            this.ComboBox_ParameterDiscipline.SelectedItem = "Common";
        }

        #region events
        private void ButtonClick_AddParameterType(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.TextBox_ParameterName.Text) || string.IsNullOrWhiteSpace(this.TextBox_ParameterName.Text))
            {
                TaskDialog.Show(Constants.Settings.Error, Constants.Settings.FullNameIsRequired);
                return;
            }
            ParameterType type;
            // SelectedValue is the chosen item's ParameterType, so its ToString gives the enum
            // name, and TryParse turns that name back into the value, for example "Text" back to
            // ParameterType.Text.
            if (!Enum.TryParse(ComboBox_ParameterTypes.SelectedValue.ToString(), out type))
            {
                TaskDialog.Show(Constants.Settings.Error, Constants.Settings.TypeIsRequired);
                return;
            }
            ParameterName = this.TextBox_ParameterName.Text;
            ParameterType = type;
        }
        private void NewParameterForm_Load(object sender, EventArgs e)
        {
        }
        #endregion events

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
            this.ComboBox_ParameterTypes = new System.Windows.Forms.ComboBox();
            this.Label_ParameterType = new System.Windows.Forms.Label();
            this.Button_AddParamterType = new System.Windows.Forms.Button();
            this.TextBox_ParameterName = new System.Windows.Forms.TextBox();
            this.Label_ParameterName = new System.Windows.Forms.Label();
            this.Label_ParameterDiscipline = new System.Windows.Forms.Label();
            this.ComboBox_ParameterDiscipline = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // ComboBox_ParameterTypes
            // 
            this.ComboBox_ParameterTypes.FormattingEnabled = true;
            this.ComboBox_ParameterTypes.Location = new System.Drawing.Point(539, 55);
            this.ComboBox_ParameterTypes.Name = "ComboBox_ParameterTypes";
            this.ComboBox_ParameterTypes.Size = new System.Drawing.Size(229, 27);
            this.ComboBox_ParameterTypes.TabIndex = 29;
            this.ComboBox_ParameterTypes.Text = "Select Type";
            // 
            // Label_ParameterType
            // 
            this.Label_ParameterType.AutoSize = true;
            this.Label_ParameterType.Location = new System.Drawing.Point(535, 26);
            this.Label_ParameterType.Name = "Label_ParameterType";
            this.Label_ParameterType.Size = new System.Drawing.Size(124, 21);
            this.Label_ParameterType.TabIndex = 28;
            this.Label_ParameterType.Text = "Parameter Type";
            // 
            // Button_AddParamterType
            // 
            this.Button_AddParamterType.Location = new System.Drawing.Point(783, 55);
            this.Button_AddParamterType.Name = "Button_AddParamterType";
            this.Button_AddParamterType.Size = new System.Drawing.Size(125, 28);
            this.Button_AddParamterType.TabIndex = 27;
            this.Button_AddParamterType.Text = "Add Parameter";
            this.Button_AddParamterType.UseVisualStyleBackColor = true;
            this.Button_AddParamterType.Click += new System.EventHandler(this.ButtonClick_AddParameterType);
            // 
            // TextBox_ParameterName
            // 
            this.TextBox_ParameterName.Location = new System.Drawing.Point(15, 55);
            this.TextBox_ParameterName.Name = "TextBox_ParameterName";
            this.TextBox_ParameterName.Size = new System.Drawing.Size(263, 27);
            this.TextBox_ParameterName.TabIndex = 26;
            // 
            // Label_ParameterName
            // 
            this.Label_ParameterName.AutoSize = true;
            this.Label_ParameterName.Location = new System.Drawing.Point(12, 26);
            this.Label_ParameterName.Name = "Label_ParameterName";
            this.Label_ParameterName.Size = new System.Drawing.Size(179, 21);
            this.Label_ParameterName.TabIndex = 25;
            this.Label_ParameterName.Text = "Parameter Name (Full)";
            // 
            // Label_ParameterDiscipline
            // 
            this.Label_ParameterDiscipline.AutoSize = true;
            this.Label_ParameterDiscipline.Location = new System.Drawing.Point(290, 26);
            this.Label_ParameterDiscipline.Name = "Label_ParameterDiscipline";
            this.Label_ParameterDiscipline.Size = new System.Drawing.Size(76, 21);
            this.Label_ParameterDiscipline.TabIndex = 30;
            this.Label_ParameterDiscipline.Text = "Discipline";
            // 
            // ComboBox_ParameterDiscipline
            // 
            this.ComboBox_ParameterDiscipline.FormattingEnabled = true;
            this.ComboBox_ParameterDiscipline.Location = new System.Drawing.Point(294, 55);
            this.ComboBox_ParameterDiscipline.Name = "ComboBox_ParameterDiscipline";
            this.ComboBox_ParameterDiscipline.Size = new System.Drawing.Size(229, 27);
            this.ComboBox_ParameterDiscipline.TabIndex = 31;
            this.ComboBox_ParameterDiscipline.Text = "Common";
            this.ComboBox_ParameterDiscipline.SelectedIndexChanged += new System.EventHandler((sender, e) =>
            {
                var functionalTypesList = ParameterUtils.GetParameterTypes(ComboBox_ParameterDiscipline.SelectedValue as string)
                .Select(type => new { Type = type, Label = type != ParameterType.FamilyType ? LabelUtils.GetLabelFor(type) : "Family Type" })
                .ToList();
                this.ComboBox_ParameterTypes.DataSource = functionalTypesList;
            });
            // 
            // NewParameterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ComboBox_ParameterDiscipline);
            this.Controls.Add(this.Label_ParameterDiscipline);
            this.Controls.Add(this.ComboBox_ParameterTypes);
            this.Controls.Add(this.Label_ParameterType);
            this.Controls.Add(this.Button_AddParamterType);
            this.Controls.Add(this.TextBox_ParameterName);
            this.Controls.Add(this.Label_ParameterName);
            this.Name = "NewParameterForm";
            this.Size = new System.Drawing.Size(915, 115);
            this.Load += new System.EventHandler(this.NewParameterForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Items here are anonymous objects with Type and Label, and they are rebuilt each time the
        /// discipline changes.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboBox_ParameterTypes;
        private Label Label_ParameterType;
        private Button Button_AddParamterType;
        private System.Windows.Forms.TextBox TextBox_ParameterName;
        private Label Label_ParameterName;
        private Label Label_ParameterDiscipline;
        private System.Windows.Forms.ComboBox ComboBox_ParameterDiscipline;
    }
}
