using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Services;
using FamilyProcessor.Utils;

namespace FamilyProcessor
{
    public class SharedParameterForm : View
    {
        private List<Definition> _definitions;
        private List<string> _parameterstoDelete;
        private SharedParametersService _service;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox newGroupTextbox;
        private System.Windows.Forms.Button addGroupBtn;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button addPatameterBtn;
        private System.Windows.Forms.Button removeParameterBtn;
        private System.Windows.Forms.Button browseFileBtn;
        private System.Windows.Forms.Button reloadFileBtn;
        private System.Windows.Forms.TextBox filePathTxt;
        private System.Windows.Forms.GroupBox fileGroup;
        private System.Windows.Forms.OpenFileDialog openSharedParameterFileDialog;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterName;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn parametertypedd;
        private System.Windows.Forms.DataGridViewComboBoxColumn sharedParameterGroup;

        public SharedParameterForm(SharedParametersService service) 
        {
            InitializeComponent();
            _service = service;

            if (_service.IsSharedFileLoaded())
            {
                Initialize();
                filePathTxt.Text = _service.GetFilename();
            }
        }

        public void Initialize()
        {
            _parameterstoDelete = new List<string>();
            _definitions = _service.GetSharedParameters();


            var definitionGroups = _service.GetGroups().Select(x => x.Name);

            Column1.DataSource = ParameterUtils.GetDisciplines();
            parametertypedd.DataSource = Enum.GetValues(typeof(ParameterType)).Cast<ParameterType>().Where(e => e != ParameterType.Invalid).Select(e => new TypeDataGridItem() { LabelTest = e != ParameterType.FamilyType ? LabelUtils.GetLabelFor(e) : "Per Type", Type = e }).ToList();
            parametertypedd.DisplayMember = "LabelTest";
            parametertypedd.ValueMember = "Type";
            parametertypedd.ValueType = typeof(ParameterType);
            sharedParameterGroup.DataSource = definitionGroups.ToList();
            InitializeDatagrid();
        }

        public void InitializeDatagrid()
        {
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = new System.ComponentModel.BindingList<ParameterDatagridModel>();
          
            AddToDataGrid();
        }

        public void AddToDataGrid() 
        {           
            System.ComponentModel.BindingList<ParameterDatagridModel> dataSource = dataGridView.DataSource as System.ComponentModel.BindingList<ParameterDatagridModel>;

            foreach (var definition in this._definitions)
            {
                ExternalDefinition definitionExternal = definition as ExternalDefinition;

                var dataGridModel = new ParameterDatagridModel()
                {
                    ParameterName = definition.Name,
                    Discipline = ParameterUtils.GetParameterTypeDiscipline(definition.ParameterType),
                    Type = definition.ParameterType,
                    GroupName = definitionExternal.OwnerGroup.Name
                };

                dataSource.Add(dataGridModel);
            }

            dataGridView.Refresh();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Index == dataGridView.Rows.Count - 1)
                {
                    return;
                }

                row.Cells["ParameterName"].ReadOnly = true;

                var disciplineDd = (System.Windows.Forms.DataGridViewComboBoxCell)row.Cells[StringResolver.Lookup(1963584915)];
                var dataTypeDd = (System.Windows.Forms.DataGridViewComboBoxCell)row.Cells["parametertypedd"];
               
                SelectDataType(disciplineDd, dataTypeDd);
            }
        }

        private void SelectDataType(System.Windows.Forms.DataGridViewComboBoxCell disciplineDd, System.Windows.Forms.DataGridViewComboBoxCell datatypedd) 
        {
            var discipline = disciplineDd.Value as string;
            var selectedType = (ParameterType)datatypedd.Value;
            var types = ParameterUtils.GetParameterTypes(discipline);

            datatypedd.DataSource = types.Select(e => new TypeDataGridItem() { LabelTest = e != ParameterType.FamilyType ? LabelUtils.GetLabelFor(e) : "Per Type", Type = e }).ToList();
            if (!types.Contains(selectedType))
            {
                datatypedd.Value = types[0];
            }
        }

        private void ApplyChangesbtn_Click(object sender, EventArgs e)
        {
            System.ComponentModel.BindingList<ParameterDatagridModel> source = dataGridView.DataSource as System.ComponentModel.BindingList<ParameterDatagridModel>;

            if (source == null) return;

            foreach (var datasource in source)
            {
                ModifySharedParameters(datasource);
            }

            _service.RemoveSharedParameters(_parameterstoDelete);
            _parameterstoDelete = new List<string>();
            TaskDialog.Show("Success!", "Changes Applied");
        }

        private void ModifySharedParameters(ParameterDatagridModel datagridModel) 
        {
            var parameterName = datagridModel.ParameterName;
            var type = datagridModel.Type;
            var groupName = _service.GetGroup(datagridModel.GroupName);

            var definition = _service.GetSharedParameter(parameterName) as ExternalDefinition;

            if (definition == null) //If Parameter Doesn't exist 
            {
                _service.CreateDefinition(parameterName, type, groupName);
                return;
            }

            if (type != definition.ParameterType)
            {
                _service.RemoveSharedParameter(parameterName);
                _service.CreateDefinition(parameterName, type, _service.GetGroup(datagridModel.GroupName));
                return;
            }

            if (!groupName.Name.Equals(definition.OwnerGroup.Name))
            {
                definition.OwnerGroup = groupName;
            }
        }

        private void AddGroupBtn_Click(object sender, EventArgs e)
        {
            var newGroup = newGroupTextbox.Text;

            if (String.IsNullOrEmpty(newGroup) || String.IsNullOrWhiteSpace(newGroup))
            {
                TaskDialog.Show("Alert!", "Name of Shared Property Group cannot be Empty.");
                return;
            }

            try
            {
                _service.CreateGroup(newGroup);
                List<string> dataSource = sharedParameterGroup.DataSource as List<string>;
                dataSource.Add(newGroup);

                sharedParameterGroup.DataSource = null;
                sharedParameterGroup.DataSource = dataSource;

                TaskDialog.Show("Success!", "Group Added");
                newGroupTextbox.Text = string.Empty;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException)
            {
                TaskDialog.Show("Alert!", "Name of Shared Property Group already exist or invalid.");
            }
        }

        private void BrowseFileBtn_Click(object sender, EventArgs e)
        {

            if (openSharedParameterFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePathTxt.Text = openSharedParameterFileDialog.FileName;
                ChangeSharedParameterFile(openSharedParameterFileDialog.FileName);
                Initialize();
            }
        }

        private void ReloadFileBtn_Click(object sender, EventArgs e)
        {
            ChangeSharedParameterFile(filePathTxt.Text);
            Initialize();
        }
        private void ChangeSharedParameterFile(string fileNamePath)
        {
            var previousPath = _service.GetFilename();
            try
            {
                _service.SetFilePath(fileNamePath);
                _service.LoadFile();
            }
            catch (Exception)
            {
                _service.SetFilePath(previousPath);
                TaskDialog.Show("Alert!", "File Not Found or Empty File path name. Make sure its a SHARED PARAMETER FILE");
            }
        }

        private void DataGridView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
         
            if (e.ColumnIndex == 1)
            {
                var discipline = this.dataGridView[e.ColumnIndex, e.RowIndex] as System.Windows.Forms.DataGridViewComboBoxCell;
                var datatype = this.dataGridView[e.ColumnIndex + 1, e.RowIndex] as System.Windows.Forms.DataGridViewComboBoxCell;

                SelectDataType(discipline, datatype);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() 
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.newGroupTextbox = new System.Windows.Forms.TextBox();
            this.addGroupBtn = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ParameterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.parametertypedd = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sharedParameterGroup = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.addPatameterBtn = new System.Windows.Forms.Button();
            this.removeParameterBtn = new System.Windows.Forms.Button();
            this.browseFileBtn = new System.Windows.Forms.Button();
            this.reloadFileBtn = new System.Windows.Forms.Button();
            this.filePathTxt = new System.Windows.Forms.TextBox();
            this.fileGroup = new System.Windows.Forms.GroupBox();
            this.openSharedParameterFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.fileGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(202, 66);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = StringResolver.Lookup(1963584992);
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = StringResolver.Lookup(1963584115);
            // 
            // newGroupTextbox
            // 
            this.newGroupTextbox.Location = new System.Drawing.Point(103, 63);
            this.newGroupTextbox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.newGroupTextbox.Name = StringResolver.Lookup(1963573471);
            this.newGroupTextbox.Size = new System.Drawing.Size(95, 20);
            this.newGroupTextbox.TabIndex = 1;
            // 
            // addGroupBtn
            // 
            this.addGroupBtn.Location = new System.Drawing.Point(9, 61);
            this.addGroupBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.addGroupBtn.Name = StringResolver.Lookup(1963573493);
            this.addGroupBtn.Size = new System.Drawing.Size(90, 23);
            this.addGroupBtn.TabIndex = 6;
            this.addGroupBtn.Text = StringResolver.Lookup(1963573483);
            this.addGroupBtn.UseVisualStyleBackColor = true;
            this.addGroupBtn.Click += new System.EventHandler(this.AddGroupBtn_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(198)))), ((int)(((byte)(231)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(114)))), ((int)(((byte)(196)))));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ParameterName,
            this.Column1,
            this.parametertypedd,
            this.sharedParameterGroup});
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Location = new System.Drawing.Point(9, 88);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dataGridView.Name = StringResolver.Lookup(1963573403);
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(242)))));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(591, 263);
            this.dataGridView.TabIndex = 7;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEndEdit);
            this.dataGridView.DefaultValuesNeeded += (object senders, System.Windows.Forms.DataGridViewRowEventArgs eEvent) => {
                eEvent.Row.Cells[StringResolver.Lookup(1963584915)].Value = "Invalid";
                eEvent.Row.Cells["parametertypedd"].Value = ParameterType.Text;
                eEvent.Row.Cells["sharedParameterGroup"].Value = _service.GetGroups().Select(e => e.Name).FirstOrDefault();
                var types = ParameterUtils.GetParameterTypes("Invalid");
                (eEvent.Row.Cells["parametertypedd"] as System.Windows.Forms.DataGridViewComboBoxCell).DataSource = types.Select(e => new TypeDataGridItem() { LabelTest = e != ParameterType.FamilyType ? LabelUtils.GetLabelFor(e) : "Per Type", Type = e }).ToList();
            };
            // 
            // ParameterName
            // 
            this.ParameterName.DataPropertyName = "ParameterName";
            this.ParameterName.HeaderText = "Parameter Name";
            this.ParameterName.Name = StringResolver.Lookup(1963578445);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Discipline";
            this.Column1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Column1.HeaderText = "Discipline";
            this.Column1.Name = StringResolver.Lookup(1963584915);
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // parametertypedd
            // 
            this.parametertypedd.DataPropertyName = "Type";
            this.parametertypedd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.parametertypedd.HeaderText = "Type";
            this.parametertypedd.Name = StringResolver.Lookup(1963573645);
            this.parametertypedd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.parametertypedd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // sharedParameterGroup
            // 
            this.sharedParameterGroup.DataPropertyName = "GroupName";
            this.sharedParameterGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sharedParameterGroup.HeaderText = "Shared Parameter Group";
            this.sharedParameterGroup.Name = StringResolver.Lookup(1963573545);
            this.sharedParameterGroup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sharedParameterGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // addPatameterBtn
            // 
            this.addPatameterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addPatameterBtn.Location = new System.Drawing.Point(510, 354);
            this.addPatameterBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.addPatameterBtn.Name = StringResolver.Lookup(1963573426);
            this.addPatameterBtn.Size = new System.Drawing.Size(90, 23);
            this.addPatameterBtn.TabIndex = 8;
            this.addPatameterBtn.Text = StringResolver.Lookup(1963573409);
            this.addPatameterBtn.UseVisualStyleBackColor = true;
            this.addPatameterBtn.Click += new System.EventHandler(this.ApplyChangesbtn_Click);
            // 
            // removeParameterBtn
            // 
            this.removeParameterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.removeParameterBtn.Location = new System.Drawing.Point(9, 355);
            this.removeParameterBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.removeParameterBtn.Name = StringResolver.Lookup(1963573422);
            this.removeParameterBtn.Size = new System.Drawing.Size(130, 23);
            this.removeParameterBtn.TabIndex = 9;
            this.removeParameterBtn.Text = StringResolver.Lookup(1963573319);
            this.removeParameterBtn.UseVisualStyleBackColor = true;
            this.removeParameterBtn.Click += (System.EventHandler)((object eSender, EventArgs eEvent) => {
                int totalSelected = dataGridView.Rows.GetRowCount(System.Windows.Forms.DataGridViewElementStates.Selected);

                try
                {
                    if (totalSelected > 0)
                    {
                        for (int i = 0; i < totalSelected; i++)
                        {
                            var parameterValue = dataGridView.SelectedRows[0].Cells[0].Value.ToString();
                            dataGridView.Rows.RemoveAt(dataGridView.SelectedRows[0].Index);
                            _parameterstoDelete.Add(parameterValue);
                        }
                    }
                    
                    dataGridView.Refresh();
                }
                catch (Exception)
                {
                    TaskDialog.Show("Alert!", "Please select a valid parameter.");
                }                
            });
            // 
            // browseFileBtn
            // 
            this.browseFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseFileBtn.Location = new System.Drawing.Point(498, 13);
            this.browseFileBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.browseFileBtn.Name = StringResolver.Lookup(1963573372);
            this.browseFileBtn.Size = new System.Drawing.Size(90, 23);
            this.browseFileBtn.TabIndex = 13;
            this.browseFileBtn.Text = StringResolver.Lookup(1963573277);
            this.browseFileBtn.UseVisualStyleBackColor = true;
            this.browseFileBtn.Click += new System.EventHandler(this.ReloadFileBtn_Click);
            // 
            // reloadFileBtn
            // 
            this.reloadFileBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reloadFileBtn.Location = new System.Drawing.Point(404, 13);
            this.reloadFileBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.reloadFileBtn.Name = StringResolver.Lookup(1963573256);
            this.reloadFileBtn.Size = new System.Drawing.Size(90, 23);
            this.reloadFileBtn.TabIndex = 12;
            this.reloadFileBtn.Text = StringResolver.Lookup(1963580626);
            this.reloadFileBtn.UseVisualStyleBackColor = true;
            this.reloadFileBtn.Click += new System.EventHandler(this.BrowseFileBtn_Click);
            // 
            // filePathTxt
            // 
            this.filePathTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filePathTxt.Location = new System.Drawing.Point(8, 15);
            this.filePathTxt.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.filePathTxt.Name = StringResolver.Lookup(1963573288);
            this.filePathTxt.Size = new System.Drawing.Size(392, 20);
            this.filePathTxt.TabIndex = 11;
            // 
            // fileGroup
            // 
            this.fileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileGroup.Controls.Add(this.filePathTxt);
            this.fileGroup.Controls.Add(this.browseFileBtn);
            this.fileGroup.Controls.Add(this.reloadFileBtn);
            this.fileGroup.Location = new System.Drawing.Point(8, 10);
            this.fileGroup.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.fileGroup.Name = StringResolver.Lookup(1963587390);
            this.fileGroup.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.fileGroup.Size = new System.Drawing.Size(592, 44);
            this.fileGroup.TabIndex = 14;
            this.fileGroup.TabStop = false;
            this.fileGroup.Text = StringResolver.Lookup(1963574222);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileGroup);
            this.Controls.Add(this.removeParameterBtn);
            this.Controls.Add(this.addPatameterBtn);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.addGroupBtn);
            this.Controls.Add(this.newGroupTextbox);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = StringResolver.Lookup(1963578404);
            this.Size = new System.Drawing.Size(612, 384);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.fileGroup.ResumeLayout(false);
            this.fileGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected class ParameterDatagridModel
        {
            private string _parameterName;
            private string _discipline;
            private ParameterType _type;
            private string _groupName;

            public ParameterDatagridModel()
            {
                
            }

            public string ParameterName
            {
                get
                {
                    return _parameterName;
                }
                set
                {
                    _parameterName = value;
                }
            }

            public string Discipline
            {
                get
                {
                    return _discipline;
                }
                set
                {
                    _discipline = value;
                }
            }

            public ParameterType Type
            {
                get
                {
                    return _type;
                }
                set
                {
                    _type = value;
                }
            }

            public string GroupName
            {
                get
                {
                    return _groupName;
                }
                set
                {
                    _groupName = value;
                }
            }
           
        }

    }

    public class TypeDataGridItem 
    {
        private string _labelTest;
        private ParameterType _type;
      
        public TypeDataGridItem() { 
        
        }

        public string LabelTest
        {
            get { return _labelTest; }
            set { _labelTest = value; }
        }
     
        public ParameterType Type 
        {
            get { return _type; }
            set { _type = value; }
        }


    }
}
