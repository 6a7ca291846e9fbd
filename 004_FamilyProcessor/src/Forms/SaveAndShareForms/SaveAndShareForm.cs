/*
 * Lets the user choose a folder, lists the files found there that pass a search pattern and a
 * suffix filter, and moves entries between an available list (FilesList) and a chosen list
 * (SelectedListBox). Each list box's DataSource is a List<string>, and that list is the working
 * state: every move builds new lists and rebinds them. Browse must run first, because it is what
 * gives SelectedListBox a list; until then the add button returns early. Save hands the chosen
 * list out through SelectedFiles and closes the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FamilyProcessor.Commands;

namespace FamilyProcessor.Forms.SaveAndShareForms
{
    public class SaveAndShareForm : Form
    {
        private List<ICommand> commandsToExecute;
        private List<string> selectedFiles;
        private System.ComponentModel.IContainer components;
        private Panel mainPanel;
        private Button removeAllBtn;
        private Button removeSelectedBtn;
        private ListBox SelectedListBox;
        private Label selectedLabel;
        private Button addSelectedBtn;
        private Button deselectAllBtn;
        private Button selectAllBtn;
        private ListBox FilesList;
        private Label filesLabel;
        private CheckBox includeSubfoldersCheckBox;
        private Button browseBtn;
        private TextBox pathTextBox;
        private Label pathLabel;
        private FolderBrowserDialog folderBrowserDialog;
        private Button saveBtn;

        public SaveAndShareForm(List<ICommand> commandsToExecute)
        {
            InitializeComponent();
            this.commandsToExecute = commandsToExecute;
        }

        /// <summary>
        /// Stays null until Save is clicked, so closing the form any other way leaves it null.
        /// </summary>
        public List<string> SelectedFiles
        {
            get => selectedFiles;
            set => selectedFiles = value;
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                pathTextBox.Text = folderBrowserDialog.SelectedPath;

                SearchOption searchOption = SearchOption.TopDirectoryOnly;
                if (includeSubfoldersCheckBox.Checked)
                {
                    searchOption = SearchOption.AllDirectories;
                }

                // The search pattern is applied first, and the EndsWith filter then narrows the
                // result further.
                IEnumerable<string> files = Directory.GetFiles(pathTextBox.Text, StringResolver.Lookup(1963581153), searchOption)
                    .Where(x => x.EndsWith(StringResolver.Lookup(1963581172)));

                // ToList gives the box a concrete List<string>, which the move handlers later cast
                // DataSource back to.
                FilesList.DataSource = files.ToList();
                // A fresh empty list clears earlier picks and makes the add, remove and save
                // handlers see a List<string> instead of null.
                SelectedListBox.DataSource = new List<string>();
            }
        }

        private void SelectAllBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FilesList.Items.Count; i++)
            {
                FilesList.SetSelected(i, true);
            }
        }

        private void DeselectAllBtn_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FilesList.Items.Count; i++)
            {
                FilesList.SetSelected(i, false);
            }
        }

        private bool IfSelected(string x)
        {
            return FilesList.SelectedItems.Contains(x);
        }

        /// <summary>
        /// Moves the highlighted files to the chosen list. For example, with available [a,b,c] and
        /// b highlighted, chosen gains b and available becomes [a,c].
        /// </summary>
        private void BtnAddSelected_Click(object sender, EventArgs e)
        {
            List<string> d1 = SelectedListBox.DataSource as List<string>;

            if (d1 == null)
            {
                return;
            }

            // Builds a new sequence instead of changing d1, and new picks go to the end of the
            // chosen list.
            IEnumerable<string> d2 = d1.Concat(FilesList.SelectedItems.Cast<string>());

            SelectedListBox.DataSource = d2.ToList();
            SelectedListBox.Refresh();

            List<string> d3 = FilesList.DataSource as List<string>;

            // This runs while FilesList still shows the old selection, because IfSelected reads
            // FilesList.SelectedItems. It removes every entry equal to a highlighted path.
            d3.RemoveAll(IfSelected);

            // d3 is the same instance that is already bound, so it is set to null first to make
            // the ListBox re-read its contents.
            FilesList.DataSource = null;
            FilesList.DataSource = d3;
            FilesList.Refresh();
        }

        private bool IfSelectedInSelectedList(string x)
        {
            return SelectedListBox.SelectedItems.Contains(x);
        }

        /// <summary>
        /// Mirror of the add handler. Highlighted chosen entries are appended to the end of the
        /// available list and removed from the chosen list.
        /// </summary>
        private void RemoveSelectedBtn_Click(object sender, EventArgs e)
        {
            List<string> d1 = FilesList.DataSource as List<string>;

            if (d1 == null)
            {
                return;
            }

            IEnumerable<string> d2 = d1.Concat(SelectedListBox.SelectedItems.Cast<string>());

            FilesList.DataSource = d2.ToList();

            FilesList.Refresh();

            List<string> d3 = SelectedListBox.DataSource as List<string>;

            d3.RemoveAll(IfSelectedInSelectedList);

            SelectedListBox.DataSource = null;
            SelectedListBox.DataSource = d3;
            SelectedListBox.Refresh();
        }

        /// <summary>
        /// Appends every chosen entry back onto the available list and starts the chosen list over
        /// as empty.
        /// </summary>
        private void BtnRemoveAll_Click(object sender, EventArgs e)
        {
            List<string> d1 = FilesList.DataSource as List<string>;
            if (d1 == null)
            {
                return;
            }

            IEnumerable<string> d2 = d1.Concat(SelectedListBox.DataSource as List<string>);

            FilesList.DataSource = d2.ToList();

            SelectedListBox.DataSource = new List<string>();
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Hands out the bound list instance itself, not a copy.
            SelectedFiles = SelectedListBox.DataSource as List<string>;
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

        private void InitializeComponent()
        {
            mainPanel = new Panel();
            saveBtn = new Button();
            removeAllBtn = new Button();
            removeSelectedBtn = new Button();
            SelectedListBox = new ListBox();
            selectedLabel = new Label();
            addSelectedBtn = new Button();
            deselectAllBtn = new Button();
            selectAllBtn = new Button();
            FilesList = new ListBox();
            filesLabel = new Label();
            includeSubfoldersCheckBox = new CheckBox();
            browseBtn = new Button();
            pathTextBox = new TextBox();
            pathLabel = new Label();
            folderBrowserDialog = new FolderBrowserDialog();
            mainPanel.SuspendLayout();
            SuspendLayout();

            mainPanel.Controls.Add(saveBtn);
            mainPanel.Controls.Add(removeAllBtn);
            mainPanel.Controls.Add(removeSelectedBtn);
            mainPanel.Controls.Add(SelectedListBox);
            mainPanel.Controls.Add(selectedLabel);
            mainPanel.Controls.Add(addSelectedBtn);
            mainPanel.Controls.Add(deselectAllBtn);
            mainPanel.Controls.Add(selectAllBtn);
            mainPanel.Controls.Add(FilesList);
            mainPanel.Controls.Add(filesLabel);
            mainPanel.Controls.Add(includeSubfoldersCheckBox);
            mainPanel.Controls.Add(browseBtn);
            mainPanel.Controls.Add(pathTextBox);
            mainPanel.Controls.Add(pathLabel);
            mainPanel.Location = new System.Drawing.Point(10, 10);
            mainPanel.Name = StringResolver.Lookup(1963581167);
            mainPanel.Size = new System.Drawing.Size(662, 421);
            mainPanel.TabIndex = 13;

            saveBtn.Location = new System.Drawing.Point(569, 394);
            saveBtn.Name = StringResolver.Lookup(1963581326);
            saveBtn.Size = new System.Drawing.Size(90, 23);
            saveBtn.TabIndex = 13;
            saveBtn.Text = StringResolver.Lookup(1963581082);
            saveBtn.UseVisualStyleBackColor = true;
            saveBtn.Click += new EventHandler(SaveBtn_Click);

            removeAllBtn.Location = new System.Drawing.Point(145, 324);
            removeAllBtn.Name = StringResolver.Lookup(1963581071);
            removeAllBtn.Size = new System.Drawing.Size(130, 23);
            removeAllBtn.TabIndex = 12;
            removeAllBtn.Text = StringResolver.Lookup(1963588754);
            removeAllBtn.UseVisualStyleBackColor = true;
            removeAllBtn.Click += new EventHandler(BtnRemoveAll_Click);

            removeSelectedBtn.Location = new System.Drawing.Point(9, 324);
            removeSelectedBtn.Name = StringResolver.Lookup(1963581090);
            removeSelectedBtn.Size = new System.Drawing.Size(130, 23);
            removeSelectedBtn.TabIndex = 11;
            removeSelectedBtn.Text = StringResolver.Lookup(1963588683);
            removeSelectedBtn.UseVisualStyleBackColor = true;
            removeSelectedBtn.Click += new EventHandler(RemoveSelectedBtn_Click);

            SelectedListBox.FormattingEnabled = true;
            SelectedListBox.Location = new System.Drawing.Point(9, 210);
            SelectedListBox.Name = StringResolver.Lookup(1963581016);
            SelectedListBox.SelectionMode = SelectionMode.MultiSimple;
            SelectedListBox.Size = new System.Drawing.Size(650, 108);
            SelectedListBox.TabIndex = 10;

            selectedLabel.AutoSize = true;
            selectedLabel.Location = new System.Drawing.Point(6, 192);
            selectedLabel.Name = StringResolver.Lookup(1963581046);
            selectedLabel.Size = new System.Drawing.Size(126, 13);
            selectedLabel.TabIndex = 9;
            selectedLabel.Text = StringResolver.Lookup(1963581024);

            addSelectedBtn.Location = new System.Drawing.Point(198, 160);
            addSelectedBtn.Name = StringResolver.Lookup(1963580928);
            addSelectedBtn.Size = new System.Drawing.Size(130, 23);
            addSelectedBtn.TabIndex = 8;
            addSelectedBtn.Text = StringResolver.Lookup(1963580985);
            addSelectedBtn.UseVisualStyleBackColor = true;
            addSelectedBtn.Click += new EventHandler(BtnAddSelected_Click);

            deselectAllBtn.Location = new System.Drawing.Point(102, 160);
            deselectAllBtn.Name = StringResolver.Lookup(1963577808);
            deselectAllBtn.Size = new System.Drawing.Size(90, 23);
            deselectAllBtn.TabIndex = 7;
            deselectAllBtn.Text = StringResolver.Lookup(1963589497);
            deselectAllBtn.UseVisualStyleBackColor = true;
            deselectAllBtn.Click += new EventHandler(DeselectAllBtn_Click);

            selectAllBtn.Location = new System.Drawing.Point(6, 160);
            selectAllBtn.Name = StringResolver.Lookup(1963577806);
            selectAllBtn.Size = new System.Drawing.Size(90, 23);
            selectAllBtn.TabIndex = 6;
            selectAllBtn.Text = StringResolver.Lookup(1963589387);
            selectAllBtn.UseVisualStyleBackColor = true;
            selectAllBtn.Click += new EventHandler(SelectAllBtn_Click);

            FilesList.FormattingEnabled = true;
            FilesList.Location = new System.Drawing.Point(6, 46);
            FilesList.Name = StringResolver.Lookup(1963577835);
            FilesList.SelectionMode = SelectionMode.MultiSimple;
            FilesList.Size = new System.Drawing.Size(653, 108);
            FilesList.TabIndex = 5;

            filesLabel.AutoSize = true;
            filesLabel.Location = new System.Drawing.Point(3, 29);
            filesLabel.Name = StringResolver.Lookup(1963577756);
            filesLabel.Size = new System.Drawing.Size(87, 13);
            filesLabel.TabIndex = 4;
            filesLabel.Text = StringResolver.Lookup(1963577742);

            includeSubfoldersCheckBox.AutoSize = true;
            includeSubfoldersCheckBox.Location = new System.Drawing.Point(520, 5);
            includeSubfoldersCheckBox.Name = StringResolver.Lookup(1963577765);
            includeSubfoldersCheckBox.Size = new System.Drawing.Size(125, 17);
            includeSubfoldersCheckBox.TabIndex = 3;
            includeSubfoldersCheckBox.Text = StringResolver.Lookup(1963577668);
            includeSubfoldersCheckBox.UseVisualStyleBackColor = true;

            browseBtn.Location = new System.Drawing.Point(424, 2);
            browseBtn.Name = StringResolver.Lookup(1963577697);
            browseBtn.Size = new System.Drawing.Size(90, 23);
            browseBtn.TabIndex = 2;
            browseBtn.Text = StringResolver.Lookup(1963580626);
            browseBtn.UseVisualStyleBackColor = true;
            browseBtn.Click += new EventHandler(BrowseBtn_Click);

            pathTextBox.Enabled = false;
            pathTextBox.Location = new System.Drawing.Point(51, 3);
            pathTextBox.Name = StringResolver.Lookup(1963577630);
            pathTextBox.Size = new System.Drawing.Size(369, 20);
            pathTextBox.TabIndex = 1;

            pathLabel.AutoSize = true;
            pathLabel.Location = new System.Drawing.Point(9, 7);
            pathLabel.Name = StringResolver.Lookup(1963577655);
            pathLabel.Size = new System.Drawing.Size(36, 13);
            pathLabel.TabIndex = 0;
            pathLabel.Text = StringResolver.Lookup(1963577633);

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(683, 439);
            Controls.Add(mainPanel);
            Name = StringResolver.Lookup(1963577644);
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
