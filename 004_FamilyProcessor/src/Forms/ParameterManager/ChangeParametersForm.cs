/*
 * Lets the user build a list of parameter changes by moving parameters between two grids. The
 * upper grid lists the current file's parameters, and optionally the shared parameters from the
 * shared parameter file. The lower grid is bound to a caller-owned BindingList of
 * ChangeParameterCommand. Adding turns the selected upper rows into commands and removes them from
 * the upper grid; returning hands commands back to the upper grid through DataGridUtils and
 * removes them from the list. New parameters can also be entered by name, with a type picked from
 * a category-filtered list, and the post and cancel buttons raise OnSaveActions and OnCancel.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Services;
using FamilyProcessor.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ComboBox = System.Windows.Forms.ComboBox;
using TextBox = System.Windows.Forms.TextBox;

namespace FamilyProcessor.Forms.ParameterManager
{
    public class ChangeParametersForm : View
    {
        /// <summary>
        /// Supplies shared parameter definitions when the checkbox is ticked, and builds the
        /// commands for rows whose Shared flag is true.
        /// </summary>
        private SharedParametersService _sharedParametersService;
        private IContainer components;
        private CheckBox checkBox_view_sharedParameters;
        private TextBox textBox_search;
        private Label label_search;
        private Label label_project;
        private DataGridView dataGridView_project;
        private DataGridView dataGridView_family;
        private DataGridViewTextBoxColumn column_project_parameterName;
        private DataGridViewTextBoxColumn column_project_valueToSet;
        /// <summary>
        /// Despite its name and header, this column is bound to "Shared" and hidden; handlers read
        /// it as cell index 3 to tell shared rows apart.
        /// </summary>
        private DataGridViewCheckBoxColumn column_project_instance;
        private DataGridViewTextBoxColumn column_project_sharedGuid;
        private DataGridViewTextBoxColumn column_family_parameterName;
        private DataGridViewTextBoxColumn column_family_valueToSet;
        private Button button_selectAllParamsProject;
        private Button button_clearParamsProject;
        private Button button_add_param_toFamily;
        private Label label_family;
        private Button button_remove_param_inFamily;
        private Button button_remove_param_projectFile;
        private DataGridViewTextBoxColumn column_project_revitType;
        private DataGridViewTextBoxColumn column_project_type;
        private DataGridViewTextBoxColumn column_project_discipline;
        private DataGridViewCheckBoxColumn column_project_visible;
        private DataGridViewTextBoxColumn column_project_categories;
        private Button button_cancel;
        private Button button_post_data;
        private ComboBox comboBox_category;
        private Label label_category;
        private ComboBox comboBox_parameterType;
        private Label label_dataType;
        private Button button_newParameter;
        private TextBox textBox_newParameter;
        private Label label_parameterName;

        /// <summary>
        /// The grid is bound straight to changeCommands, so adds, removals and clears made here
        /// show up in the caller's list, and GetCommands returns that same list.
        /// </summary>
        public ChangeParametersForm(
            List<Definition> parametersInFile,
            SharedParametersService service,
            ref BindingList<ChangeParameterCommand> changeCommands)
        {
            InitializeComponent();
            DataGridUtils.InitParameterTabDataGrid(dataGridView_project, parametersInFile);

            _sharedParametersService = service;
            dataGridView_family.DataSource = changeCommands;

            comboBox_parameterType.DisplayMember = "Label";
            comboBox_parameterType.ValueMember = "ParameterType";
            comboBox_parameterType.SelectedValue = typeof(ParameterType);
            // The SelectedIndexChanged handler wired in InitializeComponent refills
            // comboBox_parameterType from the chosen category, so the type list follows this
            // selection.
            comboBox_category.DataSource = ParameterUtils.GetDisciplines();
            comboBox_category.SelectedItem = "Common";
        }

        #region PARAMETER EVENTS

        /// <summary>
        /// Expects the project grid's source to be a DataTable with a "Parameter" column. The
        /// filter is rebuilt from scratch on every keystroke.
        /// </summary>
        private void TextBox_search_TextChanged(object sender, EventArgs e)
        {
            (dataGridView_project.DataSource as DataTable).DefaultView.RowFilter 
                = string.Format("[Parameter] like '%{0}%'", EscapeLikeValue(textBox_search.Text));
        }

        /// <summary>
        /// Escapes a value for a DataView LIKE pattern: wildcard and bracket characters are wrapped
        /// in brackets and quotes are doubled, so "50%" becomes "50[%]" and "O'Neil" becomes
        /// "O''Neil". Null is treated as empty, giving '%%', which matches every row.
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            var builder = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    builder.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    builder.Append("''");
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }

        private void Button_selectAllParamsProject_Click(object sender, EventArgs e)
        {
            dataGridView_project.SelectAll();
        }

        private void Button_clearParamsProject_Click(object sender, EventArgs e)
        {
            dataGridView_project.ClearSelection();
        }

        private void Button_add_param_toFamily_Click(object sender, EventArgs e)
        {
            var bindingSourceFamily = dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;
            // The count is taken before the loop because each pass removes one selected row and
            // shrinks the selection. With three rows selected, every pass reads SelectedRows[0],
            // adds it, then removes it, so the next pass sees the next remaining row.
            int numberOfCheckedExistingParams = dataGridView_project.Rows.GetRowCount(DataGridViewElementStates.Selected);
            try
            {
                if (numberOfCheckedExistingParams > 0)
                {
                    for (var i = 0; i < numberOfCheckedExistingParams; i++)
                    {
                        string parameterName = dataGridView_project.SelectedRows[0].Cells[0].Value.ToString();
                        // Cell 3 holds the Shared flag. Non-shared parameters are resolved against
                        // the active document, and shared ones through the shared parameter
                        // service.
                        if (!Convert.ToBoolean(dataGridView_project.SelectedRows[0].Cells[3].Value.ToString()))
                        {
                            bindingSourceFamily.Add(new ChangeParameterCommand(
                                parameterName, 
                                ProcessorCommand.Application.ActiveUIDocument.Document));
                        }
                        else
                        {
                            bindingSourceFamily.Add(new ChangeParameterCommand(
                                parameterName, 
                                _sharedParametersService));
                        }
                        dataGridView_project.Rows.RemoveAt(dataGridView_project.SelectedRows[0].Index);
                    }
                }

                dataGridView_family.Refresh();
            }
            catch (Exception ex)
            {
                // Commands added before the failure stay in the family list, and the rows not yet
                // processed stay in the upper grid.
                TaskDialog.Show("Error", ex.Message);
            }
        }

        private void Button_remove_param_inFamily_Click(object sender, EventArgs e)
        {
            // The bound items are copied into a list first, because removing them from the binding
            // list drops grid rows and would otherwise change SelectedRows while it is being read.
            var selectedRows = dataGridView_family.SelectedRows
                .Cast<DataGridViewRow>()
                .Select(r => r.DataBoundItem as ChangeParameterCommand)
                .ToList();

            DataGridUtils.AddChangeParameterRows(dataGridView_project, selectedRows);

            var projectParamsBindingSource = dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;
            foreach (var projectParam in selectedRows)
            {
                projectParamsBindingSource.Remove(projectParam);
            }
            dataGridView_family.Refresh();
        }

        private void Button_remove_param_projectFile_Click(object sender, EventArgs e)
        {
            var familyParamsBindingSource = dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;
            // ToList takes a copy before Clear empties the same list that is bound to the lower
            // grid.
            DataGridUtils.AddChangeParameterRows(
                dataGridView_project,
                familyParamsBindingSource.ToList());
            familyParamsBindingSource.Clear();
            dataGridView_family.Refresh();
        }

        private void checkBox_view_sharedParameters_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_view_sharedParameters.Checked)
            {
                AddsSharedParamsToDataGrid(dataGridView_project, checkBox_view_sharedParameters);
            }
            else
            {
                RemoveSharedParamsFromDataGrid(dataGridView_project);
            }
        }

        /// <summary>
        /// Adds shared parameters to the grid, skipping any whose name is already queued in the
        /// family list so that no parameter appears in both grids.
        /// </summary>
        private void AddsSharedParamsToDataGrid(DataGridView dataGridView, CheckBox checkbox)
        {
            var sharedParameters = _sharedParametersService.GetSharedParameters();

            if (sharedParameters == null)
            {
                TaskDialog.Show("Error", "There currently are no shared parameters in the shared parameter file. First, create a shared parameter to proceed.");
                // Unchecking raises CheckedChanged again, which runs
                // RemoveSharedParamsFromDataGrid before this method returns.
                checkbox.Checked = false;
                return; 
            }

            // Filter out any parameter already in the family binding source
            var bindingSourceFamily
                = dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;

            // Matching is by name only, so a shared definition is hidden if any queued command has
            // the same name.
            sharedParameters = sharedParameters
                .Where(def => !bindingSourceFamily.Any(e => e.ParameterName == def.Name))
                .ToList();

            DataGridUtils.AddToDataGrid(dataGridView, sharedParameters, true);
        }

        private void RemoveSharedParamsFromDataGrid(DataGridView dataGridView)
        {
            // The loop walks backwards so that removing a row does not shift the indices of rows
            // still to be visited.
            for (int i = dataGridView.Rows.Count - 1; i >= 0; i--)
            {
                // Every row whose Shared cell is true is removed, whether it came from this
                // checkbox, from the file's own parameters, or from a returned command.
                if (Convert.ToBoolean(dataGridView.Rows[i].Cells[3].Value.ToString()))
                {
                    dataGridView.Rows.RemoveAt(i);
                }
            }
        }

        #endregion PARAMETER EVENTS

        private void Button_post_data_Click(object sender, EventArgs e)
        {
            OnSaveActions(new EventArgs());
        }

        /// <summary>
        /// Returns the same list instance the caller passed in and the lower grid edits.
        /// </summary>
        internal BindingList<ChangeParameterCommand> GetCommands()
        {
            return dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;
        }

        private void button_newParameter_Click(object sender, EventArgs e)
        {
            // A name that is empty or only whitespace is rejected before any type is read.
            if (string.IsNullOrEmpty(textBox_newParameter.Text)
                || string.IsNullOrWhiteSpace(textBox_newParameter.Text))
            {
                TaskDialog.Show("Error", "Parameter must have a name");
                return;
            }
            // SelectedValue is the selected item's ParameterType through ValueMember, and its
            // ToString gives the enum name that TryParse maps back.
            if (!Enum.TryParse(
                comboBox_parameterType.SelectedValue.ToString(), 
                out ParameterType parameterType))
            {
                TaskDialog.Show("Error", "Select parameter type.");
                return;
            }
            var projectFile = dataGridView_family.DataSource as BindingList<ChangeParameterCommand>;
            var newParam = new ChangeParameterCommand(
                textBox_newParameter.Text,
                parameterType);

            projectFile.Add(newParam);
            dataGridView_family.Refresh();
        }

        private void Label_dataType_Click(object sender, EventArgs e)
        {

        }

        private void Label_category_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer component container when disposing managed resources, then defers
        /// to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The upper grid's column order (Parameter, Type, Group,
        /// Shared, Guid) matters, because handlers read cells 0 and 3 by index. The category
        /// combo's handler labels FamilyType as "Family Type" and every other type through
        /// LabelUtils.GetLabelFor. The cancel button raises OnCancel directly.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.comboBox_category = new System.Windows.Forms.ComboBox();
            this.label_category = new System.Windows.Forms.Label();
            this.comboBox_parameterType = new System.Windows.Forms.ComboBox();
            this.label_dataType = new System.Windows.Forms.Label();
            this.button_newParameter = new System.Windows.Forms.Button();
            this.textBox_newParameter = new System.Windows.Forms.TextBox();
            this.label_parameterName = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_post_data = new System.Windows.Forms.Button();
            this.checkBox_view_sharedParameters = new System.Windows.Forms.CheckBox();
            this.textBox_search = new System.Windows.Forms.TextBox();
            this.label_search = new System.Windows.Forms.Label();
            this.label_project = new System.Windows.Forms.Label();
            this.dataGridView_project = new System.Windows.Forms.DataGridView();
            this.column_project_parameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_revitType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_valueToSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_instance = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column_project_sharedGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridView_family = new System.Windows.Forms.DataGridView();
            this.column_family_parameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_family_valueToSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column_project_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_discipline = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column_project_categories = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_remove_param_projectFile = new System.Windows.Forms.Button();
            this.button_remove_param_inFamily = new System.Windows.Forms.Button();
            this.label_family = new System.Windows.Forms.Label();
            this.button_add_param_toFamily = new System.Windows.Forms.Button();
            this.button_clearParamsProject = new System.Windows.Forms.Button();
            this.button_selectAllParamsProject = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_project)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_family)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox_category
            // 
            this.comboBox_category.FormattingEnabled = true;
            this.comboBox_category.Location = new System.Drawing.Point(215, 186);
            this.comboBox_category.Name = "comboBox_category";
            this.comboBox_category.Size = new System.Drawing.Size(200, 21);
            this.comboBox_category.TabIndex = 52;
            this.comboBox_category.Text = "Common";
            this.comboBox_category.SelectedIndexChanged += new System.EventHandler(
                (object sender, EventArgs e) =>
                {
                    var parameterTypes = ParameterUtils.GetParameterTypes(comboBox_category.SelectedValue as string)
                        .Select(type => new ParameterTypeDatagridItem
                        {
                            ParameterType = type,
                            Label = type == ParameterType.FamilyType
                                ? "Family Type"
                                : LabelUtils.GetLabelFor(type)
                        })
                        .ToList();

                    comboBox_parameterType.DataSource = parameterTypes;
                });
            // 
            // label_category
            // 
            this.label_category.AutoSize = true;
            this.label_category.Location = new System.Drawing.Point(212, 170);
            this.label_category.Name = "label_category";
            this.label_category.Size = new System.Drawing.Size(52, 13);
            this.label_category.TabIndex = 51;
            this.label_category.Text = "Category";
            this.label_category.Click += new System.EventHandler(this.Label_category_Click);
            // 
            // comboBox_parameterType
            // 
            this.comboBox_parameterType.FormattingEnabled = true;
            this.comboBox_parameterType.Location = new System.Drawing.Point(421, 186);
            this.comboBox_parameterType.Name = "comboBox_parameterType";
            this.comboBox_parameterType.Size = new System.Drawing.Size(200, 21);
            this.comboBox_parameterType.TabIndex = 50;
            this.comboBox_parameterType.Text = "Integers";
            // 
            // label_dataType
            // 
            this.label_dataType.AutoSize = true;
            this.label_dataType.Location = new System.Drawing.Point(418, 171);
            this.label_dataType.Name = "label_dataType";
            this.label_dataType.Size = new System.Drawing.Size(85, 13);
            this.label_dataType.TabIndex = 49;
            this.label_dataType.Text = "Parameter Type";
            this.label_dataType.Click += new System.EventHandler(this.Label_dataType_Click);
            // 
            // button_newParameter
            // 
            this.button_newParameter.Location = new System.Drawing.Point(627, 185);
            this.button_newParameter.Name = "button_newParameter";
            this.button_newParameter.Size = new System.Drawing.Size(90, 23);
            this.button_newParameter.TabIndex = 48;
            this.button_newParameter.Text = "Add Parameter";
            this.button_newParameter.UseVisualStyleBackColor = true;
            this.button_newParameter.Click += new System.EventHandler(this.button_newParameter_Click);
            // 
            // textBox_newParameter
            // 
            this.textBox_newParameter.Location = new System.Drawing.Point(9, 187);
            this.textBox_newParameter.Name = "textBox_newParameter";
            this.textBox_newParameter.Size = new System.Drawing.Size(200, 20);
            this.textBox_newParameter.TabIndex = 47;
            // 
            // label_parameterName
            // 
            this.label_parameterName.AutoSize = true;
            this.label_parameterName.Location = new System.Drawing.Point(7, 171);
            this.label_parameterName.Name = "label_parameterName";
            this.label_parameterName.Size = new System.Drawing.Size(122, 13);
            this.label_parameterName.TabIndex = 46;
            this.label_parameterName.Text = "New Parameter Field";
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.Location = new System.Drawing.Point(478, 375);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(90, 23);
            this.button_cancel.TabIndex = 45;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(
                (object sender, EventArgs e) =>
                {
                    OnCancel(new EventArgs());

                });
            // 
            // button_post_data
            // 
            this.button_post_data.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_post_data.Location = new System.Drawing.Point(574, 375);
            this.button_post_data.Name = "button_post_data";
            this.button_post_data.Size = new System.Drawing.Size(150, 23);
            this.button_post_data.TabIndex = 44;
            this.button_post_data.Text = "Edit Family Parameters";
            this.button_post_data.UseVisualStyleBackColor = true;
            this.button_post_data.Click += new System.EventHandler(this.Button_post_data_Click);
            // 
            // checkBox_view_sharedParameters
            // 
            this.checkBox_view_sharedParameters.AutoSize = true;
            this.checkBox_view_sharedParameters.Location = new System.Drawing.Point(425, 9);
            this.checkBox_view_sharedParameters.Name = "checkBox_view_sharedParameters";
            this.checkBox_view_sharedParameters.Size = new System.Drawing.Size(159, 17);
            this.checkBox_view_sharedParameters.TabIndex = 43;
            this.checkBox_view_sharedParameters.Text = "View Available Shared Params";
            this.checkBox_view_sharedParameters.UseVisualStyleBackColor = true;
            this.checkBox_view_sharedParameters.CheckedChanged += new System.EventHandler(this.checkBox_view_sharedParameters_CheckedChanged);
            // 
            // textBox_search
            // 
            this.textBox_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_search.Location = new System.Drawing.Point(658, 7);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(66, 20);
            this.textBox_search.TabIndex = 42;
            this.textBox_search.TextChanged += new System.EventHandler(this.TextBox_search_TextChanged);
            // 
            // label_search
            // 
            this.label_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_search.AutoSize = true;
            this.label_search.Location = new System.Drawing.Point(532, 10);
            this.label_search.Name = "label_search";
            this.label_search.Size = new System.Drawing.Size(120, 13);
            this.label_search.TabIndex = 41;
            this.label_search.Text = "Type To Filter Parameters";
            // 
            // label_project
            // 
            this.label_project.AutoSize = true;
            this.label_project.Location = new System.Drawing.Point(10, 12);
            this.label_project.Name = "label_project";
            this.label_project.Size = new System.Drawing.Size(139, 13);
            this.label_project.TabIndex = 40;
            this.label_project.Text = "Parameters on Family/File";
            // 
            // dataGridView_project
            // 
            this.dataGridView_project.AllowUserToAddRows = false;
            this.dataGridView_project.AllowUserToDeleteRows = false;
            this.dataGridView_project.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_project.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_project.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_project.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_project.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_project.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_project.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_project_parameterName,
            this.column_project_revitType,
            this.column_project_valueToSet,
            this.column_project_instance,
            this.column_project_sharedGuid});
            this.dataGridView_project.EnableHeadersVisualStyles = false;
            this.dataGridView_project.Location = new System.Drawing.Point(9, 29);
            this.dataGridView_project.Name = "dataGridView_project";
            this.dataGridView_project.RowHeadersVisible = false;
            this.dataGridView_project.RowHeadersWidth = 35;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_project.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_project.RowTemplate.Height = 24;
            this.dataGridView_project.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_project.Size = new System.Drawing.Size(715, 100);
            this.dataGridView_project.TabIndex = 39;
            // 
            // column_project_parameterName
            // 
            this.column_project_parameterName.DataPropertyName = "Parameter";
            this.column_project_parameterName.HeaderText = "Parameter Name";
            this.column_project_parameterName.Name = "column_project_parameterName";
            this.column_project_parameterName.ReadOnly = true;
            // 
            // column_project_revitType
            // 
            this.column_project_revitType.DataPropertyName = "Type";
            this.column_project_revitType.HeaderText = "Revit Type";
            this.column_project_revitType.Name = "column_project_revitType";
            this.column_project_revitType.ReadOnly = true;
            // 
            // column_project_valueToSet
            // 
            this.column_project_valueToSet.DataPropertyName = "Group";
            this.column_project_valueToSet.HeaderText = "Parameter Group";
            this.column_project_valueToSet.Name = "column_project_valueToSet";
            this.column_project_valueToSet.ReadOnly = true;
            // 
            // column_project_instance
            // 
            this.column_project_instance.DataPropertyName = "Shared";
            this.column_project_instance.HeaderText = "IsInstance";
            this.column_project_instance.Name = "IsInstance";
            this.column_project_instance.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column_project_instance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column_project_instance.Visible = false;
            // 
            // column_project_sharedGuid
            // 
            this.column_project_sharedGuid.DataPropertyName = "Guid";
            this.column_project_sharedGuid.HeaderText = "Guid";
            this.column_project_sharedGuid.Name = "column_project_sharedGuid";
            // 
            // dataGridView_family
            // 
            this.dataGridView_family.AllowUserToAddRows = false;
            this.dataGridView_family.AllowUserToDeleteRows = false;
            this.dataGridView_family.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_family.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView_family.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_family.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_family.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView_family.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_family.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column_family_parameterName,
            this.column_family_valueToSet,
            this.column_project_visible,
            this.column_project_type,
            this.column_project_discipline,
            this.column_project_categories});
            this.dataGridView_family.EnableHeadersVisualStyles = false;
            this.dataGridView_family.Location = new System.Drawing.Point(8, 230);
            this.dataGridView_family.Name = "dataGridView_family";
            this.dataGridView_family.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            this.dataGridView_family.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView_family.RowTemplate.Height = 24;
            this.dataGridView_family.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_family.Size = new System.Drawing.Size(713, 100);
            this.dataGridView_family.TabIndex = 6;
            // 
            // column_family_parameterName
            // 
            this.column_family_parameterName.DataPropertyName = "ParameterName";
            this.column_family_parameterName.HeaderText = "Parameter Name";
            this.column_family_parameterName.Name = "column_family_parameterName";
            this.column_family_parameterName.ReadOnly = true;
            // 
            // column_family_valueToSet
            // 
            this.column_family_valueToSet.DataPropertyName = "DataType";
            this.column_family_valueToSet.HeaderText = "Parameter Type To Set";
            this.column_family_valueToSet.Name = "column_family_valueToSet";
            // 
            // column_project_visible
            // 
            this.column_project_visible.DataPropertyName = "IsFamilyParameter";
            this.column_project_visible.HeaderText = "IsFamilyParameter";
            this.column_project_visible.Name = "column_project_visible";
            this.column_project_visible.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column_project_visible.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // column_project_type
            // 
            this.column_project_type.DataPropertyName = "ParameterType";
            this.column_project_type.HeaderText = "Revit Type";
            this.column_project_type.Name = "column_project_type";
            this.column_project_type.ReadOnly = true;
            // 
            // column_project_discipline
            // 
            this.column_project_discipline.DataPropertyName = "DisciplineString";
            this.column_project_discipline.HeaderText = "Discipline";
            this.column_project_discipline.Name = "column_project_discipline";
            // 
            // column_project_categories
            // 
            this.column_project_categories.DataPropertyName = "Categories";
            this.column_project_categories.HeaderText = "Bounded Categories";
            this.column_project_categories.Name = "column_project_categories";
            // 
            // button_remove_param_projectFile
            // 
            this.button_remove_param_projectFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_remove_param_projectFile.Location = new System.Drawing.Point(145, 336);
            this.button_remove_param_projectFile.Name = "button_remove_param_projectFile";
            this.button_remove_param_projectFile.Size = new System.Drawing.Size(130, 23);
            this.button_remove_param_projectFile.TabIndex = 3;
            this.button_remove_param_projectFile.Text = "Return All";
            this.button_remove_param_projectFile.UseVisualStyleBackColor = true;
            this.button_remove_param_projectFile.Click += new System.EventHandler(this.Button_remove_param_projectFile_Click);
            // 
            // button_remove_param_inFamily
            // 
            this.button_remove_param_inFamily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_remove_param_inFamily.Location = new System.Drawing.Point(9, 336);
            this.button_remove_param_inFamily.Name = "button_remove_param_inFamily";
            this.button_remove_param_inFamily.Size = new System.Drawing.Size(130, 23);
            this.button_remove_param_inFamily.TabIndex = 2;
            this.button_remove_param_inFamily.Text = "Return";
            this.button_remove_param_inFamily.UseVisualStyleBackColor = true;
            this.button_remove_param_inFamily.Click += new System.EventHandler(this.Button_remove_param_inFamily_Click);
            // 
            // label_family
            // 
            this.label_family.AutoSize = true;
            this.label_family.ForeColor = System.Drawing.Color.Firebrick;
            this.label_family.Location = new System.Drawing.Point(6, 214);
            this.label_family.Name = "label_family";
            this.label_family.Size = new System.Drawing.Size(269, 13);
            this.label_family.TabIndex = 0;
            this.label_family.Text = "Parameters On New File (Add These To Current File)";
            // 
            // button_add_param_toFamily
            // 
            this.button_add_param_toFamily.Location = new System.Drawing.Point(200, 135);
            this.button_add_param_toFamily.Name = "button_add_param_toFamily";
            this.button_add_param_toFamily.Size = new System.Drawing.Size(150, 23);
            this.button_add_param_toFamily.TabIndex = 37;
            this.button_add_param_toFamily.Text = "Add To New File";
            this.button_add_param_toFamily.UseVisualStyleBackColor = true;
            this.button_add_param_toFamily.Click += new System.EventHandler(this.Button_add_param_toFamily_Click);
            // 
            // button_clearParamsProject
            // 
            this.button_clearParamsProject.Location = new System.Drawing.Point(104, 135);
            this.button_clearParamsProject.Name = "button_clearParamsProject";
            this.button_clearParamsProject.Size = new System.Drawing.Size(90, 23);
            this.button_clearParamsProject.TabIndex = 36;
            this.button_clearParamsProject.Text = "Clear All";
            this.button_clearParamsProject.UseVisualStyleBackColor = true;
            this.button_clearParamsProject.Click += new System.EventHandler(this.Button_clearParamsProject_Click);
            // 
            // button_selectAllParamsProject
            // 
            this.button_selectAllParamsProject.Location = new System.Drawing.Point(8, 135);
            this.button_selectAllParamsProject.Name = "button_selectAllParamsProject";
            this.button_selectAllParamsProject.Size = new System.Drawing.Size(90, 23);
            this.button_selectAllParamsProject.TabIndex = 35;
            this.button_selectAllParamsProject.Text = "Select All";
            this.button_selectAllParamsProject.UseVisualStyleBackColor = true;
            this.button_selectAllParamsProject.Click += new System.EventHandler(this.Button_selectAllParamsProject_Click);
            // 
            // ChangeParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView_family);
            this.Controls.Add(this.button_remove_param_projectFile);
            this.Controls.Add(this.comboBox_category);
            this.Controls.Add(this.button_remove_param_inFamily);
            this.Controls.Add(this.label_category);
            this.Controls.Add(this.label_family);
            this.Controls.Add(this.comboBox_parameterType);
            this.Controls.Add(this.label_dataType);
            this.Controls.Add(this.button_newParameter);
            this.Controls.Add(this.textBox_newParameter);
            this.Controls.Add(this.label_parameterName);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_post_data);
            this.Controls.Add(this.checkBox_view_sharedParameters);
            this.Controls.Add(this.textBox_search);
            this.Controls.Add(this.label_search);
            this.Controls.Add(this.label_project);
            this.Controls.Add(this.dataGridView_project);
            this.Controls.Add(this.button_add_param_toFamily);
            this.Controls.Add(this.button_clearParamsProject);
            this.Controls.Add(this.button_selectAllParamsProject);
            this.Name = "ChangeParametersForm";
            this.Size = new System.Drawing.Size(727, 401);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_family)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
