namespace FamilyProcessor
{
    partial class SetParametersValueForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblDocument = new System.Windows.Forms.Label();
            this.lblDocumentTitle = new System.Windows.Forms.Label();
            this.lblSelectDocument = new System.Windows.Forms.Label();
            this.cmbDocuments = new System.Windows.Forms.ComboBox();
            this.DataGridValues = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridValues)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDocument
            // 
            this.lblDocument.AutoSize = true;
            this.lblDocument.Location = new System.Drawing.Point(10, 8);
            this.lblDocument.Name = StringResolver.Lookup(1963584992);
            this.lblDocument.Size = new System.Drawing.Size(89, 26);
            this.lblDocument.TabIndex = 0;
            this.lblDocument.Text = StringResolver.Lookup(1963576940);
            // 
            // lblDocumentTitle
            // 
            this.lblDocumentTitle.AutoSize = true;
            this.lblDocumentTitle.Location = new System.Drawing.Point(94, 8);
            this.lblDocumentTitle.Name = StringResolver.Lookup(1963576861);
            this.lblDocumentTitle.Size = new System.Drawing.Size(70, 26);
            this.lblDocumentTitle.TabIndex = 1;
            this.lblDocumentTitle.Text = StringResolver.Lookup(1963586629);
            // 
            // lblSelectDocument
            // 
            this.lblSelectDocument.AutoSize = true;
            this.lblSelectDocument.Location = new System.Drawing.Point(592, 8);
            this.lblSelectDocument.Name = StringResolver.Lookup(1963586629);
            this.lblSelectDocument.Size = new System.Drawing.Size(81, 17);
            this.lblSelectDocument.TabIndex = 2;
            this.lblSelectDocument.Text = StringResolver.Lookup(1963576887);
            // 
            // cmbDocuments
            // 
            this.cmbDocuments.FormattingEnabled = true;
            this.cmbDocuments.Location = new System.Drawing.Point(679, 5);
            this.cmbDocuments.Name = StringResolver.Lookup(1963576875);
            this.cmbDocuments.Size = new System.Drawing.Size(210, 23);
            this.cmbDocuments.TabIndex = 3;
            this.cmbDocuments.SelectedIndexChanged += new System.EventHandler(this.cmbDocuments_SelectedIndexChanged);
            // 
            // DataGridValues
            // 
            this.DataGridValues.AllowUserToAddRows = false;
            this.DataGridValues.AllowUserToDeleteRows = false;
            this.DataGridValues.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.FromArgb(180, 198, 231);
            alternatingRowsStyle.ForeColor = System.Drawing.Color.Black;
            this.DataGridValues.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = System.Drawing.Color.FromArgb(68, 114, 196);
            columnHeadersStyle.ForeColor = System.Drawing.Color.White;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DataGridValues.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.DataGridValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridValues.EnableHeadersVisualStyles = false;
            this.DataGridValues.GridColor = System.Drawing.Color.White;
            this.DataGridValues.Location = new System.Drawing.Point(15, 37);
            this.DataGridValues.Name = StringResolver.Lookup(1963573696);
            this.DataGridValues.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            rowsStyle.BackColor = System.Drawing.Color.FromArgb(217, 225, 242);
            rowsStyle.ForeColor = System.Drawing.Color.Black;
            this.DataGridValues.RowsDefaultCellStyle = rowsStyle;
            this.DataGridValues.RowTemplate.Height = 24;
            this.DataGridValues.Size = new System.Drawing.Size(874, 438);
            this.DataGridValues.TabIndex = 4;
            this.DataGridValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridValues_CellEndEdit);
            // 
            // SetParametersValueForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DataGridValues);
            this.Controls.Add(this.cmbDocuments);
            this.Controls.Add(this.lblSelectDocument);
            this.Controls.Add(this.lblDocumentTitle);
            this.Controls.Add(this.lblDocument);
            this.Name = StringResolver.Lookup(1963573730);
            this.Size = new System.Drawing.Size(899, 514);
            this.Load += new System.EventHandler(this.SetParametersValueForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridValues)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDocument;
        private System.Windows.Forms.Label lblDocumentTitle;
        private System.Windows.Forms.Label lblSelectDocument;
        private System.Windows.Forms.ComboBox cmbDocuments;
        private System.Windows.Forms.DataGridView DataGridValues;
    }
}
