/*
 * A WinForms view lets the user pick parameters to add to families. The upper grid lists
 * definitions from the open file. The lower grid is bound to the caller's BindingList of
 * IAddCommand, so every addition or removal is made directly in the caller's list. Selected upper
 * rows, or a typed name with a chosen ParameterType, become AddParameterCommand entries, and the
 * Remove buttons move entries back up. Apply raises OnSaveActions and Cancel raises OnCancel; the
 * caller then reads the list through GetCommandsToAdd.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;
using FamilyProcessor.Events;
using FamilyProcessor.Families;
using FamilyProcessor.Utils;

namespace FamilyProcessor.Forms.ParameterManager
{
	public class AddParameterForm : View
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to the commands list; its Groups column edits each command's Group property.
		/// </summary>
		private System.Windows.Forms.DataGridView _parametersToCreate;
		private System.Windows.Forms.Button B_RemoveAll;
		private System.Windows.Forms.Button B_RemoveSelected;
		private System.Windows.Forms.Label L_ToCreate;
		private System.Windows.Forms.Button B_Send;
		private System.Windows.Forms.Button B_DeselectAll;
		private System.Windows.Forms.Button B_SelectAll;
		private System.Windows.Forms.TextBox T_Search;
		private System.Windows.Forms.Label L_Search;
		private System.Windows.Forms.Label L_InDocument;
		private System.Windows.Forms.DataGridViewTextBoxColumn ParameterNameColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn InstanceColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ParameterTypeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn DisciplineColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn FormulaColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn Groups;
		/// <summary>
		/// Read-only grid of existing definitions; rows leave it when sent down and return through
		/// DataGridUtils.AddToDataGrid when removed.
		/// </summary>
		private System.Windows.Forms.DataGridView _parametersInDocument;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentParameterName;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentParameterType;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentParameterGroup;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentGuid;
		private System.Windows.Forms.DataGridViewTextBoxColumn DocumentShared;
		private System.Windows.Forms.Button B_Cancel;
		private System.Windows.Forms.Button BApply;
		private System.Windows.Forms.ComboBox Disciplines;
		private System.Windows.Forms.Label L_Discipline;
		private System.Windows.Forms.ComboBox ParameterTypes;
		private System.Windows.Forms.Label L_ParameterType;
		private System.Windows.Forms.Button B_AddCustom;
		private System.Windows.Forms.TextBox NewParameter;
		private System.Windows.Forms.Label L_NewParameter;

		public AddParameterForm(List<Definition> parametersInFile, ref BindingList<IAddCommand> commandsToAdd)
		{
			InitializeComponent();
			// The search box filters this grid by casting its DataSource to DataTable and matching
			// a Parameter column, so this initializer must bind such a table.
			DataGridUtils.InitParameterTabDataGrid(_parametersInDocument, parametersInFile);

			// One item per BuiltInParameterGroup value; the combo column shows Label and stores
			// the enum itself through ValueMember.
			var groups = Enum.GetValues(typeof(BuiltInParameterGroup))
											 .Cast<BuiltInParameterGroup>()
											 .Select(e => new GroupDataGridItem { Label = LabelUtils.GetLabelFor(e), Group = e })
											 .ToList();

			Groups.DataSource = groups;
			Groups.DisplayMember = "Label";
			Groups.ValueMember = "Group";
			Groups.ValueType = typeof(BuiltInParameterGroup);
			_parametersToCreate.DataSource = commandsToAdd;
			ParameterTypes.DisplayMember = "Label";
			ParameterTypes.ValueMember = "ParameterType";
			ParameterTypes.SelectedValue = typeof(ParameterType);
			Disciplines.DataSource = ParameterUtils.GetDisciplines();
			// If GetDisciplines contains "Data", selecting it fires the SelectedIndexChanged
			// handler wired in InitializeComponent, which fills ParameterTypes.
			Disciplines.SelectedItem = "Data";
		}

		private void B_SelectAll_Click(object sender, EventArgs e) => _parametersInDocument.SelectAll();

		private void B_Send_Click(object sender, EventArgs e)
		{
			var newCommands = _parametersToCreate.DataSource as BindingList<IAddCommand>;
			var rowCount = _parametersInDocument.Rows.GetRowCount(DataGridViewElementStates.Selected);

			try
			{
				if (rowCount > 0)
				{
					// Removing a row also drops it from the selection, so each pass reads
					// SelectedRows[0] again; with 3 rows selected, the three passes take whichever
					// selected row is currently first.
					for (var i = 0; i < rowCount; i++)
					{
						// Cell 0 is the parameter-name column; a null value throws here and the
						// catch shows the message instead.
						var parameterName = _parametersInDocument.SelectedRows[0].Cells[0].Value.ToString();
						newCommands.Add(new AddParameterCommand(parameterName, ProcessorCommand.Application.ActiveUIDocument.Document));
						_parametersInDocument.Rows.RemoveAt(_parametersInDocument.SelectedRows[0].Index);
					}
				}
				_parametersToCreate.Refresh();
			}
			catch (Exception err)
			{
				TaskDialog.Show("Error", err.Message);
			}
		}

		private void BApply_Click(object sender, EventArgs e) => OnSaveActions(new EventArgs());

		internal BindingList<IAddCommand> GetCommandsToAdd() => _parametersToCreate.DataSource as BindingList<IAddCommand>;

		private void B_AddCustom_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(NewParameter.Text) || string.IsNullOrWhiteSpace(NewParameter.Text))
			{
				TaskDialog.Show("Error", "Parameter Name cannot be null!");
				return;
			}
			// SelectedValue is the ParameterType held by the chosen item; its name is parsed back
			// into the enum.
			if (!Enum.TryParse(ParameterTypes.SelectedValue.ToString(), out ParameterType pType))
			{
				TaskDialog.Show("Error", "Selected type is not a valid type!");
				return;
			}
			var parametersToAdd = _parametersToCreate.DataSource as BindingList<IAddCommand>;
			parametersToAdd.Add(new AddParameterCommand(NewParameter.Text, pType));
			_parametersToCreate.Refresh();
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
		/// Besides layout, this wires the handlers. The search text is escaped and placed in a LIKE
		/// filter. A discipline change rebuilds the type list and labels FamilyType as "Family
		/// Type". Remove All and Remove Selected send commands back to the upper grid before taking
		/// them out of the list.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle createAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle createHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle createRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle documentAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle documentHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle documentRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
			_parametersToCreate = new System.Windows.Forms.DataGridView();
			ParameterNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			InstanceColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			ParameterTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			DisciplineColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			FormulaColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			Groups = new System.Windows.Forms.DataGridViewComboBoxColumn();
			B_RemoveAll = new System.Windows.Forms.Button();
			B_RemoveSelected = new System.Windows.Forms.Button();
			L_ToCreate = new System.Windows.Forms.Label();
			B_Send = new System.Windows.Forms.Button();
			B_DeselectAll = new System.Windows.Forms.Button();
			B_SelectAll = new System.Windows.Forms.Button();
			T_Search = new System.Windows.Forms.TextBox();
			L_Search = new System.Windows.Forms.Label();
			L_InDocument = new System.Windows.Forms.Label();
			_parametersInDocument = new System.Windows.Forms.DataGridView();
			DocumentParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			DocumentParameterType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			DocumentParameterGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
			DocumentGuid = new System.Windows.Forms.DataGridViewTextBoxColumn();
			DocumentShared = new System.Windows.Forms.DataGridViewTextBoxColumn();
			B_Cancel = new System.Windows.Forms.Button();
			BApply = new System.Windows.Forms.Button();
			Disciplines = new System.Windows.Forms.ComboBox();
			L_Discipline = new System.Windows.Forms.Label();
			ParameterTypes = new System.Windows.Forms.ComboBox();
			L_ParameterType = new System.Windows.Forms.Label();
			B_AddCustom = new System.Windows.Forms.Button();
			NewParameter = new System.Windows.Forms.TextBox();
			L_NewParameter = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)_parametersToCreate).BeginInit();
			((System.ComponentModel.ISupportInitialize)_parametersInDocument).BeginInit();
			SuspendLayout();
			// 
			// _parametersToCreate
			// 
			_parametersToCreate.AllowUserToAddRows = false;
			_parametersToCreate.AllowUserToDeleteRows = false;
			_parametersToCreate.AllowUserToResizeRows = false;
			createAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(180, 198, 231);
			createAlternatingStyle.ForeColor = System.Drawing.Color.Black;
			_parametersToCreate.AlternatingRowsDefaultCellStyle = createAlternatingStyle;
			_parametersToCreate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_parametersToCreate.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			_parametersToCreate.CausesValidation = false;
			createHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			createHeaderStyle.BackColor = System.Drawing.Color.FromArgb(68, 114, 196);
			createHeaderStyle.ForeColor = System.Drawing.Color.White;
			createHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			createHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			createHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			_parametersToCreate.ColumnHeadersDefaultCellStyle = createHeaderStyle;
			_parametersToCreate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_parametersToCreate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { ParameterNameColumn, InstanceColumn, ParameterTypeColumn, DisciplineColumn, FormulaColumn, Groups });
			_parametersToCreate.EnableHeadersVisualStyles = false;
			_parametersToCreate.Location = new System.Drawing.Point(9, 241);
			_parametersToCreate.Name = "_parametersToCreate";
			_parametersToCreate.RowHeadersVisible = false;
			createRowStyle.BackColor = System.Drawing.Color.FromArgb(217, 225, 242);
			createRowStyle.ForeColor = System.Drawing.Color.Black;
			_parametersToCreate.RowsDefaultCellStyle = createRowStyle;
			_parametersToCreate.RowTemplate.Height = 24;
			_parametersToCreate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			_parametersToCreate.Size = new System.Drawing.Size(773, 100);
			_parametersToCreate.TabIndex = 6;
			// 
			// ParameterNameColumn
			// 
			ParameterNameColumn.DataPropertyName = "ParameterName";
			ParameterNameColumn.HeaderText = "Parameter Name";
			ParameterNameColumn.Name = "ParameterNameColumn";
			// 
			// InstanceColumn
			// 
			InstanceColumn.DataPropertyName = "Instance";
			InstanceColumn.HeaderText = "Instance";
			InstanceColumn.Name = "InstanceColumn";
			InstanceColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			InstanceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// ParameterTypeColumn
			// 
			ParameterTypeColumn.DataPropertyName = "ParameterType";
			ParameterTypeColumn.HeaderText = "Parameter Type";
			ParameterTypeColumn.Name = "ParameterTypeColumn";
			// 
			// DisciplineColumn
			// 
			DisciplineColumn.DataPropertyName = "Discipline";
			DisciplineColumn.HeaderText = "Discipline";
			DisciplineColumn.Name = "DisciplineColumn";
			// 
			// FormulaColumn
			// 
			FormulaColumn.DataPropertyName = "Formula";
			FormulaColumn.HeaderText = "Formula";
			FormulaColumn.Name = "FormulaColumn";
			// 
			// Groups
			// 
			Groups.DataPropertyName = "Group";
			Groups.HeaderText = "Group";
			Groups.Name = "Groups";
			Groups.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			Groups.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// B_RemoveAll
			// 
			B_RemoveAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			B_RemoveAll.Location = new System.Drawing.Point(145, 347);
			B_RemoveAll.Name = "B_RemoveAll";
			B_RemoveAll.Size = new System.Drawing.Size(130, 23);
			B_RemoveAll.TabIndex = 3;
			B_RemoveAll.Text = "Remove All";
			B_RemoveAll.UseVisualStyleBackColor = true;
			B_RemoveAll.Click += (sender, args) =>
			{
				var commands = _parametersToCreate.DataSource as BindingList<IAddCommand>;
				DataGridUtils.AddToDataGrid(_parametersInDocument, commands.ToList());
				commands.Clear();
				_parametersToCreate.Refresh();
			};
			// 
			// B_RemoveSelected
			// 
			B_RemoveSelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			B_RemoveSelected.Location = new System.Drawing.Point(9, 347);
			B_RemoveSelected.Name = "B_RemoveSelected";
			B_RemoveSelected.Size = new System.Drawing.Size(130, 23);
			B_RemoveSelected.TabIndex = 2;
			B_RemoveSelected.Text = "Remove Selected";
			B_RemoveSelected.UseVisualStyleBackColor = true;
			B_RemoveSelected.Click += (sender, args) =>
			{
				var selectedCommands = _parametersToCreate.SelectedRows
					.Cast<System.Windows.Forms.DataGridViewRow>()
					.Select(row => (IAddCommand)row.DataBoundItem)
					.ToList();
				DataGridUtils.AddToDataGrid(_parametersInDocument, selectedCommands);
				var commands = _parametersToCreate.DataSource as BindingList<IAddCommand>;
				foreach (var command in selectedCommands)
				{
					commands.Remove(command);
				}
				_parametersToCreate.Refresh();
			};
			// 
			// L_ToCreate
			// 
			L_ToCreate.AutoSize = true;
			L_ToCreate.ForeColor = System.Drawing.Color.Firebrick;
			L_ToCreate.Location = new System.Drawing.Point(6, 223);
			L_ToCreate.Name = "L_ToCreate";
			L_ToCreate.Size = new System.Drawing.Size(238, 13);
			L_ToCreate.TabIndex = 0;
			L_ToCreate.Text = "Parameters to be added to the families:";
			// 
			// B_Send
			// 
			B_Send.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			B_Send.Location = new System.Drawing.Point(201, 142);
			B_Send.Name = "B_Send";
			B_Send.Size = new System.Drawing.Size(150, 23);
			B_Send.TabIndex = 28;
			B_Send.Text = "Add Selected";
			B_Send.UseVisualStyleBackColor = true;
			B_Send.Click += B_Send_Click;
			// 
			// B_DeselectAll
			// 
			B_DeselectAll.Location = new System.Drawing.Point(105, 142);
			B_DeselectAll.Name = "B_DeselectAll";
			B_DeselectAll.Size = new System.Drawing.Size(90, 23);
			B_DeselectAll.TabIndex = 27;
			B_DeselectAll.Text = "Deselect All";
			B_DeselectAll.UseVisualStyleBackColor = true;
			B_DeselectAll.Click += (sender, args) => _parametersInDocument.ClearSelection();
			// 
			// B_SelectAll
			// 
			B_SelectAll.Location = new System.Drawing.Point(9, 142);
			B_SelectAll.Name = "B_SelectAll";
			B_SelectAll.Size = new System.Drawing.Size(90, 23);
			B_SelectAll.TabIndex = 26;
			B_SelectAll.Text = "Select All";
			B_SelectAll.UseVisualStyleBackColor = true;
			B_SelectAll.Click += B_SelectAll_Click;
			// 
			// T_Search
			// 
			T_Search.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			T_Search.Location = new System.Drawing.Point(716, 10);
			T_Search.Name = "T_Search";
			T_Search.Size = new System.Drawing.Size(66, 20);
			T_Search.TabIndex = 25;
			T_Search.TextChanged += (sender, args) =>
			{
				(_parametersInDocument.DataSource as DataTable).DefaultView.RowFilter = string.Format("Parameter LIKE '%{0}%'", ChangeParametersForm.EscapeLikeValue(T_Search.Text));
			};
			// 
			// L_Search
			// 
			L_Search.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			L_Search.AutoSize = true;
			L_Search.Location = new System.Drawing.Point(590, 13);
			L_Search.Name = "L_Search";
			L_Search.Size = new System.Drawing.Size(120, 13);
			L_Search.TabIndex = 24;
			L_Search.Text = "Search parameter name:";
			// 
			// L_InDocument
			// 
			L_InDocument.AutoSize = true;
			L_InDocument.Location = new System.Drawing.Point(6, 17);
			L_InDocument.Name = "L_InDocument";
			L_InDocument.Size = new System.Drawing.Size(200, 13);
			L_InDocument.TabIndex = 23;
			L_InDocument.Text = "Parameters in the current document:";
			// 
			// _parametersInDocument
			// 
			_parametersInDocument.AllowUserToAddRows = false;
			_parametersInDocument.AllowUserToDeleteRows = false;
			_parametersInDocument.AllowUserToResizeRows = false;
			documentAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(180, 198, 231);
			documentAlternatingStyle.ForeColor = System.Drawing.Color.Black;
			_parametersInDocument.AlternatingRowsDefaultCellStyle = documentAlternatingStyle;
			_parametersInDocument.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			_parametersInDocument.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			documentHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			documentHeaderStyle.BackColor = System.Drawing.Color.FromArgb(68, 114, 196);
			documentHeaderStyle.ForeColor = System.Drawing.Color.White;
			documentHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			documentHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			documentHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			_parametersInDocument.ColumnHeadersDefaultCellStyle = documentHeaderStyle;
			_parametersInDocument.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			_parametersInDocument.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { DocumentParameterName, DocumentParameterType, DocumentParameterGroup, DocumentGuid, DocumentShared });
			_parametersInDocument.EnableHeadersVisualStyles = false;
			_parametersInDocument.Location = new System.Drawing.Point(9, 36);
			_parametersInDocument.Name = "_parametersInDocument";
			_parametersInDocument.ReadOnly = true;
			_parametersInDocument.RowHeadersVisible = false;
			_parametersInDocument.RowHeadersWidth = 35;
			documentRowStyle.BackColor = System.Drawing.Color.FromArgb(217, 225, 242);
			documentRowStyle.ForeColor = System.Drawing.Color.Black;
			_parametersInDocument.RowsDefaultCellStyle = documentRowStyle;
			_parametersInDocument.RowTemplate.Height = 24;
			_parametersInDocument.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			_parametersInDocument.Size = new System.Drawing.Size(773, 100);
			_parametersInDocument.TabIndex = 30;
			// 
			// DocumentParameterName
			// 
			DocumentParameterName.DataPropertyName = "Parameter";
			DocumentParameterName.HeaderText = "Parameter Name";
			DocumentParameterName.Name = "ParameterName";
			DocumentParameterName.ReadOnly = true;
			// 
			// DocumentParameterType
			// 
			DocumentParameterType.DataPropertyName = "Type";
			DocumentParameterType.HeaderText = "Parameter Type";
			DocumentParameterType.Name = "ParameterType";
			DocumentParameterType.ReadOnly = true;
			// 
			// DocumentParameterGroup
			// 
			DocumentParameterGroup.DataPropertyName = "Group";
			DocumentParameterGroup.HeaderText = "Parameter Group";
			DocumentParameterGroup.Name = "ParameterGroup";
			DocumentParameterGroup.ReadOnly = true;
			// 
			// DocumentGuid
			// 
			DocumentGuid.DataPropertyName = "Guid";
			DocumentGuid.HeaderText = "Guid";
			DocumentGuid.Name = "GuidColumn";
			DocumentGuid.ReadOnly = true;
			DocumentGuid.Visible = false;
			// 
			// DocumentShared
			// 
			DocumentShared.DataPropertyName = "Shared";
			DocumentShared.HeaderText = "Shared";
			DocumentShared.Name = "SharedColumn";
			DocumentShared.ReadOnly = true;
			// 
			// B_Cancel
			// 
			B_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			B_Cancel.Location = new System.Drawing.Point(556, 399);
			B_Cancel.Name = "B_Cancel";
			B_Cancel.Size = new System.Drawing.Size(90, 23);
			B_Cancel.TabIndex = 38;
			B_Cancel.Text = "Cancel";
			B_Cancel.UseVisualStyleBackColor = true;
			B_Cancel.Click += (sender, args) => OnCancel(new EventArgs());
			// 
			// BApply
			// 
			BApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			BApply.Location = new System.Drawing.Point(652, 399);
			BApply.Name = "BApply";
			BApply.Size = new System.Drawing.Size(130, 23);
			BApply.TabIndex = 37;
			BApply.Text = "Apply";
			BApply.UseVisualStyleBackColor = true;
			BApply.Click += BApply_Click;
			// 
			// Disciplines
			// 
			Disciplines.FormattingEnabled = true;
			Disciplines.Location = new System.Drawing.Point(215, 200);
			Disciplines.Name = "Disciplines";
			Disciplines.Size = new System.Drawing.Size(200, 21);
			Disciplines.TabIndex = 45;
			Disciplines.Text = "Discipline";
			Disciplines.SelectedIndexChanged += (sender, args) =>
			{
				var parameterTypes = ParameterUtils.GetParameterTypes(Disciplines.SelectedValue as string)
					.Select(type => new ParameterTypeDatagridItem
					{
						ParameterType = type,
						Label = type != ParameterType.FamilyType ? LabelUtils.GetLabelFor(type) : "Family Type"
					})
					.ToList();
				ParameterTypes.DataSource = parameterTypes;
			};
			// 
			// L_Discipline
			// 
			L_Discipline.AutoSize = true;
			L_Discipline.Location = new System.Drawing.Point(212, 184);
			L_Discipline.Name = "L_Discipline";
			L_Discipline.Size = new System.Drawing.Size(52, 13);
			L_Discipline.TabIndex = 44;
			L_Discipline.Text = "Discipline:";
			// 
			// ParameterTypes
			// 
			ParameterTypes.FormattingEnabled = true;
			ParameterTypes.Location = new System.Drawing.Point(421, 200);
			ParameterTypes.Name = "ParameterTypes";
			ParameterTypes.Size = new System.Drawing.Size(200, 21);
			ParameterTypes.TabIndex = 43;
			ParameterTypes.Text = "Type";
			// 
			// L_ParameterType
			// 
			L_ParameterType.AutoSize = true;
			L_ParameterType.Location = new System.Drawing.Point(418, 184);
			L_ParameterType.Name = "L_ParameterType";
			L_ParameterType.Size = new System.Drawing.Size(85, 13);
			L_ParameterType.TabIndex = 42;
			L_ParameterType.Text = "Type of Parameter:";
			// 
			// B_AddCustom
			// 
			B_AddCustom.Location = new System.Drawing.Point(627, 199);
			B_AddCustom.Name = "B_AddCustom";
			B_AddCustom.Size = new System.Drawing.Size(90, 23);
			B_AddCustom.TabIndex = 41;
			B_AddCustom.Text = "Add";
			B_AddCustom.UseVisualStyleBackColor = true;
			B_AddCustom.Click += B_AddCustom_Click;
			// 
			// NewParameter
			// 
			NewParameter.Location = new System.Drawing.Point(9, 200);
			NewParameter.Name = "NewParameter";
			NewParameter.Size = new System.Drawing.Size(200, 20);
			NewParameter.TabIndex = 40;
			// 
			// L_NewParameter
			// 
			L_NewParameter.AutoSize = true;
			L_NewParameter.Location = new System.Drawing.Point(6, 184);
			L_NewParameter.Name = "L_NewParameter";
			L_NewParameter.Size = new System.Drawing.Size(131, 13);
			L_NewParameter.TabIndex = 39;
			L_NewParameter.Text = "New Parameter Name:";
			// 
			// AddParameterForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_parametersToCreate);
			Controls.Add(B_RemoveAll);
			Controls.Add(Disciplines);
			Controls.Add(B_RemoveSelected);
			Controls.Add(L_Discipline);
			Controls.Add(L_ToCreate);
			Controls.Add(ParameterTypes);
			Controls.Add(L_ParameterType);
			Controls.Add(B_AddCustom);
			Controls.Add(NewParameter);
			Controls.Add(L_NewParameter);
			Controls.Add(B_Cancel);
			Controls.Add(BApply);
			Controls.Add(_parametersInDocument);
			Controls.Add(B_Send);
			Controls.Add(B_DeselectAll);
			Controls.Add(B_SelectAll);
			Controls.Add(T_Search);
			Controls.Add(L_Search);
			Controls.Add(L_InDocument);
			Name = "AddParameterForm";
			Size = new System.Drawing.Size(785, 425);
			((System.ComponentModel.ISupportInitialize)_parametersToCreate).EndInit();
			((System.ComponentModel.ISupportInitialize)_parametersInDocument).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
