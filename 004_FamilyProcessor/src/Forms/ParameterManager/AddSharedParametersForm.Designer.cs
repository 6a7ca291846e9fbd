using FamilyProcessor.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using FamilyProcessor.Commands;
using FamilyProcessor.Utils;
using BIMAssist.Forms;

namespace FamilyProcessor.Forms.ParameterManager
{
    public class AddSharedParametersForm : View
    {
        private SharedParametersService sharedParametersService;
        private System.ComponentModel.IContainer components;
        private DataGridView pendingCommandsGrid;
        private DataGridViewTextBoxColumn columnParameterName;
        private DataGridViewCheckBoxColumn columnIsInstance;
        private DataGridViewTextBoxColumn columnParameterDataType;
        private DataGridViewTextBoxColumn columnDescription;
        private DataGridViewTextBoxColumn columnOrder;
        private DataGridViewComboBoxColumn columnParameterGroup;
        private Button buttonRemoveAll;
        private Button buttonRemoveSelected;
        private Label labelWarning;
        private Button buttonAddSelected;
        private Button buttonDeselectAll;
        private Button buttonSelectAll;
        private System.Windows.Forms.TextBox textBoxFilter;
        private Label labelFilter;
        private DataGridView availableParametersGrid;
        private Label labelAvailableParameters;
        private DataGridViewTextBoxColumn columnAvailableName;
        private DataGridViewTextBoxColumn columnAvailableDataType;
        private DataGridViewTextBoxColumn columnAvailableInstance;
        private DataGridViewCheckBoxColumn columnAvailableIsInstance;
        private DataGridViewTextBoxColumn columnAvailableGroupName;
        private Button buttonDiscardUpdates;
        private Button buttonProceed;

        public AddSharedParametersForm(SharedParametersService service, ref BindingList<IAddCommand> commandsToAdd)
        {
            InitializeComponent();
            sharedParametersService = service;
            var availableDefinitions = sharedParametersService.GetSharedParameters();
            var pending = new BindingList<IAddCommand>(commandsToAdd);
            if (availableDefinitions.Count() > 0)
                availableDefinitions = availableDefinitions.Where(e => !pending.Any(command => command.ParameterName == e.Name)).ToList();
            DataGridUtils.InitParameterTabDataGrid(availableParametersGrid, availableDefinitions);
            var groups = Enum.GetValues(typeof(Autodesk.Revit.DB.BuiltInParameterGroup)).Cast<Autodesk.Revit.DB.BuiltInParameterGroup>().Select(e => new GroupDataGridItem
            {
                Label = Autodesk.Revit.DB.LabelUtils.GetLabelFor(e),
                Group = e
            }).ToList();
            columnParameterGroup.DataSource = groups;
            columnParameterGroup.DisplayMember = nameof(GroupDataGridItem.Label);
            columnParameterGroup.ValueMember = nameof(GroupDataGridItem.Group);
            columnParameterGroup.ValueType = typeof(Autodesk.Revit.DB.BuiltInParameterGroup);
            pendingCommandsGrid.DataSource = commandsToAdd;
        }

        private void AddSelectedParameters(object e, EventArgs a)
        {
            var bindingSource = pendingCommandsGrid.DataSource as BindingList<IAddCommand>;
            var rows = availableParametersGrid.Rows.GetRowCount(DataGridViewElementStates.Selected);
            try
            {
                if (rows > 0)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        var parameterName = availableParametersGrid.SelectedRows[0].Cells[0].Value.ToString();
                        bindingSource.Add(new AddParameterCommand(parameterName, sharedParametersService));
                        availableParametersGrid.Rows.RemoveAt(availableParametersGrid.SelectedRows[0].Index);
                    }
                }
                pendingCommandsGrid.Refresh();
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show("Exception", ex.Message);
            }
        }

        private void SelectAllAvailable(object e, EventArgs a) => availableParametersGrid.SelectAll();

        private void DeselectAllAvailable(object e, EventArgs a) => availableParametersGrid.ClearSelection();

        private void RemoveAllPending(object e, EventArgs a)
        {
            var bindingSource = pendingCommandsGrid.DataSource as BindingList<IAddCommand>;
            DataGridUtils.AddToDataGrid(availableParametersGrid, bindingSource.ToList());
            bindingSource.Clear();
            pendingCommandsGrid.Refresh();
        }

        private void SaveChanges(object e, EventArgs a) => OnSaveActions(new EventArgs());
        internal BindingList<IAddCommand> GetPendingCommands() => pendingCommandsGrid.DataSource as BindingList<IAddCommand>;

        private static string EscapeFilterValue(string value)
        {
            var builder = new System.Text.StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                if (c == '\'')
                    builder.Append("''");
                else if (c == '*' || c == '%' || c == '[' || c == ']')
                    builder.Append('[').Append(c).Append(']');
                else
                    builder.Append(c);
            }
            return builder.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var availableHeaderStyle = new DataGridViewCellStyle();
            var availableRowStyle = new DataGridViewCellStyle();
            var pendingAlternatingStyle = new DataGridViewCellStyle();
            var pendingHeaderStyle = new DataGridViewCellStyle();
            var pendingRowStyle = new DataGridViewCellStyle();
            var availableAlternatingStyle = new DataGridViewCellStyle();
            this.buttonDiscardUpdates = new Button();
            this.buttonProceed = new Button();
            this.pendingCommandsGrid = new DataGridView();
            this.columnParameterName = new DataGridViewTextBoxColumn();
            this.columnIsInstance = new DataGridViewCheckBoxColumn();
            this.columnParameterDataType = new DataGridViewTextBoxColumn();
            this.columnDescription = new DataGridViewTextBoxColumn();
            this.columnOrder = new DataGridViewTextBoxColumn();
            this.columnParameterGroup = new DataGridViewComboBoxColumn();
            this.buttonRemoveAll = new Button();
            this.buttonRemoveSelected = new Button();
            this.labelWarning = new Label();
            this.buttonAddSelected = new Button();
            this.buttonDeselectAll = new Button();
            this.buttonSelectAll = new Button();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.labelFilter = new Label();
            this.availableParametersGrid = new DataGridView();
            this.columnAvailableName = new DataGridViewTextBoxColumn();
            this.columnAvailableDataType = new DataGridViewTextBoxColumn();
            this.columnAvailableInstance = new DataGridViewTextBoxColumn();
            this.columnAvailableIsInstance = new DataGridViewCheckBoxColumn();
            this.columnAvailableGroupName = new DataGridViewTextBoxColumn();
            this.labelAvailableParameters = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pendingCommandsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableParametersGrid)).BeginInit();
            base.SuspendLayout();

            // buttonDiscardUpdates
            // 
            this.buttonDiscardUpdates.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonDiscardUpdates.Location = new Point(450, 329);
            this.buttonDiscardUpdates.Name = "buttonDiscardUpdates";
            this.buttonDiscardUpdates.Size = new System.Drawing.Size(90, 23);
            this.buttonDiscardUpdates.TabIndex = 36;
            this.buttonDiscardUpdates.Text = "Discard Updates";
            this.buttonDiscardUpdates.UseVisualStyleBackColor = true;
            this.buttonDiscardUpdates.Click += delegate (object sender, EventArgs args)
            {
                OnCancel(new EventArgs());
            };

            // buttonProceed
            //
            this.buttonProceed.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
            this.buttonProceed.Location = new Point(546, 329);
            this.buttonProceed.Name = "buttonProceed";
            this.buttonProceed.Size = new System.Drawing.Size(130, 23);
            this.buttonProceed.TabIndex = 35;
            this.buttonProceed.Text = "Save changes";
            this.buttonProceed.UseVisualStyleBackColor = true;
            this.buttonProceed.Click += this.SaveChanges;

            // 
            // pendingCommandsGrid
            // 
            this.pendingCommandsGrid.AllowUserToAddRows = false;
            this.pendingCommandsGrid.AllowUserToDeleteRows = false;
            this.pendingCommandsGrid.AllowUserToResizeRows = false;
            pendingAlternatingStyle.BackColor = Color.FromArgb(180, 198, 231);
            pendingAlternatingStyle.ForeColor = Color.Black;
            this.pendingCommandsGrid.AlternatingRowsDefaultCellStyle = pendingAlternatingStyle;
            this.pendingCommandsGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.pendingCommandsGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            pendingHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            pendingHeaderStyle.BackColor = Color.FromArgb(68, 114, 196);
            pendingHeaderStyle.ForeColor = Color.White;
            pendingHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            pendingHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            pendingHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.pendingCommandsGrid.ColumnHeadersDefaultCellStyle = pendingHeaderStyle;
            this.pendingCommandsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pendingCommandsGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.columnParameterName,
            this.columnIsInstance,
            this.columnParameterDataType,
            this.columnDescription,
            this.columnOrder,
            this.columnParameterGroup});
            this.pendingCommandsGrid.EnableHeadersVisualStyles = false;
            this.pendingCommandsGrid.Location = new Point(10, 193);
            this.pendingCommandsGrid.Name = "dataGridView";
            this.pendingCommandsGrid.RowHeadersVisible = false;
            pendingRowStyle.BackColor = Color.FromArgb(217, 225, 242);
            pendingRowStyle.ForeColor = Color.Black;
            this.pendingCommandsGrid.RowsDefaultCellStyle = pendingRowStyle;
            this.pendingCommandsGrid.RowTemplate.Height = 24;
            this.pendingCommandsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pendingCommandsGrid.Size = new Size(666, 100);
            this.pendingCommandsGrid.TabIndex = 5;
            // 
            // columnParameterName
            // 
            this.columnParameterName.DataPropertyName = "ParameterName";
            this.columnParameterName.HeaderText = "Parameter Name";
            this.columnParameterName.Name = "columnParameterName";
            this.columnParameterName.ReadOnly = true;
            // 
            // columnIsInstance
            // 
            this.columnIsInstance.DataPropertyName = "Instance";
            this.columnIsInstance.HeaderText = "Is Instance";
            this.columnIsInstance.Name = "columnIsInstance";
            this.columnIsInstance.Resizable = DataGridViewTriState.True;
            this.columnIsInstance.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // columnParameterDataType
            // 
            this.columnParameterDataType.DataPropertyName = "ParameterType";
            this.columnParameterDataType.HeaderText = "Data Type";
            this.columnParameterDataType.Name = "columnParameterDataType";
            this.columnParameterDataType.ReadOnly = true;
            // 
            // columnDescription
            // 
            this.columnDescription.DataPropertyName = "Description";
            this.columnDescription.HeaderText = "Description";
            this.columnDescription.Name = "columnDescrption";
            // 
            // columnOrder
            // 
            this.columnOrder.DataPropertyName = "Order";
            this.columnOrder.HeaderText = "Order";
            this.columnOrder.Name = "columnOrder";
            // 
            // columnParameterGroup
            // 
            this.columnParameterGroup.DataPropertyName = "Group";
            this.columnParameterGroup.HeaderText = "Group";
            this.columnParameterGroup.Name = "columnParameterGroup";
            this.columnParameterGroup.Resizable = DataGridViewTriState.True;
            this.columnParameterGroup.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.buttonRemoveAll.Location = new Point(146, 299);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new Size(130, 23);
            this.buttonRemoveAll.TabIndex = 3;
            this.buttonRemoveAll.Text = "Remove All";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += this.RemoveAllPending;
            // 
            // buttonRemoveSelected
            // 
            this.buttonRemoveSelected.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left));
            this.buttonRemoveSelected.Location = new Point(10, 299);
            this.buttonRemoveSelected.Name = "buttonRemoveSelected";
            this.buttonRemoveSelected.Size = new Size(130, 23);
            this.buttonRemoveSelected.TabIndex = 2;
            this.buttonRemoveSelected.Text = "Remove Selected";
            this.buttonRemoveSelected.UseVisualStyleBackColor = true;
            this.buttonRemoveSelected.Click += delegate (object sender, EventArgs args)
            {
                var values = pendingCommandsGrid.SelectedRows.Cast<DataGridViewRow>().Select(x => (IAddCommand)x.DataBoundItem).ToList();
                DataGridUtils.AddToDataGrid(availableParametersGrid, values);
                var data = pendingCommandsGrid.DataSource as BindingList<IAddCommand>;
                foreach (var item in values)
                {
                    data.Remove(item);
                }
                pendingCommandsGrid.Refresh();
            };
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.ForeColor = Color.Firebrick;
            this.labelWarning.Location = new Point(7, 177);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new Size(244, 13);
            this.labelWarning.TabIndex = 0;
            this.labelWarning.Text = "Selected Parameters (Update or Delete Existing)";
            // 
            // buttonAddSelected
            // 
            this.buttonAddSelected.Location = new Point(202, 135);
            this.buttonAddSelected.Name = "buttonAddSelected";
            this.buttonAddSelected.Size = new Size(150, 23);
            this.buttonAddSelected.TabIndex = 28;
            this.buttonAddSelected.Text = "Add Selected";
            this.buttonAddSelected.UseVisualStyleBackColor = true;
            this.buttonAddSelected.Click += this.AddSelectedParameters;
            // 
            // buttonDeselectAll
            // 
            this.buttonDeselectAll.Location = new Point(106, 135);
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.Size = new Size(90, 23);
            this.buttonDeselectAll.TabIndex = 27;
            this.buttonDeselectAll.Text = "Deselect All";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            this.buttonDeselectAll.Click += this.DeselectAllAvailable;
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Location = new Point(10, 135);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new Size(90, 23);
            this.buttonSelectAll.TabIndex = 26;
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += this.SelectAllAvailable;
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.textBoxFilter.Location = new Point(581, 7);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new Size(95, 20);
            this.textBoxFilter.TabIndex = 25;
            this.textBoxFilter.TextChanged += delegate (object sender, EventArgs args)
            {
                (availableParametersGrid.DataSource as System.Data.DataTable).DefaultView.RowFilter = string.Format("Parameter like '%{0}%'", EscapeFilterValue(textBoxFilter.Text));
            };
            // 
            // labelFilter
            // 
            this.labelFilter.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new Point(455, 10);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new Size(120, 13);
            this.labelFilter.TabIndex = 24;
            this.labelFilter.Text = "Filter Available Parameters:";
            // 
            // availableParametersGrid
            // 
            this.availableParametersGrid.AllowUserToAddRows = false;
            this.availableParametersGrid.AllowUserToDeleteRows = false;
            this.availableParametersGrid.AllowUserToResizeRows = false;
            availableAlternatingStyle.BackColor = Color.FromArgb(180, 198, 231);
            availableAlternatingStyle.ForeColor = Color.Black;
            this.availableParametersGrid.AlternatingRowsDefaultCellStyle = availableAlternatingStyle;
            this.availableParametersGrid.Anchor = ((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right));
            this.availableParametersGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            availableHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            availableHeaderStyle.BackColor = Color.FromArgb(68, 114, 196);
            availableHeaderStyle.ForeColor = Color.White;
            availableHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            availableHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            availableHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.availableParametersGrid.ColumnHeadersDefaultCellStyle = availableHeaderStyle;
            this.availableParametersGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.availableParametersGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.columnAvailableName,
            this.columnAvailableDataType,
            this.columnAvailableInstance,
            this.columnAvailableIsInstance,
            this.columnAvailableGroupName});
            this.availableParametersGrid.EnableHeadersVisualStyles = false;
            this.availableParametersGrid.Location = new Point(10, 29);
            this.availableParametersGrid.Name = "dataGridView1";
            this.availableParametersGrid.RowHeadersVisible = false;
            this.availableParametersGrid.RowHeadersWidth = 35;
            availableRowStyle.BackColor = Color.FromArgb(217, 225, 242);
            availableRowStyle.ForeColor = Color.Black;
            this.availableParametersGrid.RowsDefaultCellStyle = availableRowStyle;
            this.availableParametersGrid.RowTemplate.Height = 24;
            this.availableParametersGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.availableParametersGrid.Size = new Size(666, 100);
            this.availableParametersGrid.TabIndex = 23;
            // 
            // columnAvailableName
            // 
            this.columnAvailableName.DataPropertyName = "Parameter";
            this.columnAvailableName.HeaderText = "Parameter Name";
            this.columnAvailableName.Name = "columnParameterName1";
            this.columnAvailableName.ReadOnly = true;
            // 
            // columnAvailableDataType
            // 
            this.columnAvailableDataType.DataPropertyName = "Type";
            this.columnAvailableDataType.HeaderText = "Data Type";
            this.columnAvailableDataType.Name = "columnDataType";
            this.columnAvailableDataType.ReadOnly = true;
            // 
            // columnAvailableInstance
            // 
            this.columnAvailableInstance.DataPropertyName = "Instance";
            this.columnAvailableInstance.HeaderText = "Type/Instance";
            this.columnAvailableInstance.Name = "dataGridViewTextBoxColumn4";
            this.columnAvailableInstance.ReadOnly = true;
            // 
            // columnAvailableIsInstance
            // 
            this.columnAvailableIsInstance.DataPropertyName = "IsInstance";
            this.columnAvailableIsInstance.HeaderText = "IsInstance";
            this.columnAvailableIsInstance.Name = "columnIsInstance1";
            this.columnAvailableIsInstance.Visible = false;
            // 
            // columnAvailableGroupName
            // 
            this.columnAvailableGroupName.DataPropertyName = "Group";
            this.columnAvailableGroupName.HeaderText = "GroupName";
            this.columnAvailableGroupName.Name = "tk";
            // 
            // labelAvailableParameters
            // 
            this.labelAvailableParameters.AutoSize = true;
            this.labelAvailableParameters.Location = new Point(7, 14);
            this.labelAvailableParameters.Name = "labelAvailableParameters";
            this.labelAvailableParameters.Size = new Size(267, 13);
            this.labelAvailableParameters.TabIndex = 22;
            this.labelAvailableParameters.Text = "Available Shared Parameters (P1ADD_YOUR_PARAMETERS_HERE)";
            // 
            // AddSharedParametersForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pendingCommandsGrid);
            base.Controls.Add(this.buttonRemoveAll);
            base.Controls.Add(this.buttonDiscardUpdates);
            base.Controls.Add(this.buttonRemoveSelected);
            base.Controls.Add(this.buttonProceed);
            base.Controls.Add(this.labelWarning);
            base.Controls.Add(this.buttonAddSelected);
            base.Controls.Add(this.buttonDeselectAll);
            base.Controls.Add(this.buttonSelectAll);
            base.Controls.Add(this.textBoxFilter);
            base.Controls.Add(this.labelFilter);
            base.Controls.Add(this.availableParametersGrid);
            base.Controls.Add(this.labelAvailableParameters);
            base.Name = "UC_AddSharedParameter";
            base.Size = new Size(679, 355);
            ((System.ComponentModel.ISupportInitialize)(this.pendingCommandsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableParametersGrid)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
