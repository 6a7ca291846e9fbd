/*
 * Lets the user pick one OmniClass code from a tree, or choose none, and returns the choice as a
 * SetOmniClassCommand. The tree is built once at construction from a tab-separated text file. Each
 * code is nested under the nearest earlier code that has fewer significant segments. A command
 * passed in preselects its code's node. Save either clears the command, updates the passed
 * instance or creates a new one, then raises the save event so the host can read the result
 * through GetActions.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using FamilyProcessor.Commands;

namespace FamilyProcessor.Forms
{
    public class OmniClassManager : View
    {
        public SetOmniClassCommand Command;
        /// <summary>
        /// Read cursor into the file's lines, shared by every level of the FillTreeView recursion;
        /// Populate resets it to zero before building.
        /// </summary>
        int OmnicodeCount;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxTypeSelection;
        private System.Windows.Forms.RadioButton categoriesButton;
        private System.Windows.Forms.RadioButton noCategoryButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TreeView treeView1;
        public OmniClassManager(SetOmniClassCommand command)
        {
            InitializeComponent();
            // The tree must be filled before FindSelectedNode can search it.
            Populate();
            Command = command;
            if (command == null)
            {
                // Checking this raises its CheckedChanged handler, which disables the tree.
                noCategoryButton.Checked = true;
            }
            else
            {
                categoriesButton.Checked = true;
                treeView1.SelectedNode = FindSelectedNode(command.OmniCode, treeView1.Nodes);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first node whose tag, up to its first
        /// space, equals code; it returns null when none matches, which leaves nothing selected.
        /// </summary>
        private TreeNode FindSelectedNode(string code, TreeNodeCollection parentNode)
        {
            foreach (TreeNode node in parentNode)
            {
                if (((string)node.Tag).Split(' ')[0] == code)
                {
                    return node;
                }

                if (node.Nodes != null)
                {
                    var child = FindSelectedNode(code, node.Nodes);
                    if (child != null)
                    {
                        return child;
                    }
                }
                
            }

            return null;
        }

        private void Populate()
        {
            var version = ProcessorCommand.Application.Application.VersionName;
            // Each line must hold a code and a name separated by a tab; a line with no tab throws
            // when the name is read.
            var lines = File.ReadAllLines(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\BIMAssist\\Omniclass" + version + ".txt");
            OmnicodeCount = 0;
            FillTreeView(lines, null);
        }

        private void FillTreeView(string[] lines, TreeNode parent)
        {
            if (lines.Count() <= OmnicodeCount) return;
            var code = lines[OmnicodeCount].Split('\t');
            var tag = code[0];
            var name = code[1];

            if (parent == null)
            {
                var node = treeView1.Nodes.Add(tag + " " + name);
                node.Tag = tag;
                OmnicodeCount++;
                FillTreeView(lines, node);

                FillTreeView(lines, null);
                return;
            }

            var depth = GetCodeDepth(tag);
            var parentDepth = GetCodeDepth((string) parent.Tag);

            if (depth > parentDepth)
            {
                var node = parent.Nodes.Add(tag + " " + name);
                node.Tag = tag;
                OmnicodeCount++;
                FillTreeView(lines, node);

                FillTreeView(lines, parent);
            }
        }

        private int GetCodeDepth(string code)
        {
            var separated = code.Split('.');
            var i = 0;
            for (; i < separated.Count(); i++)
            {
                if (separated[i] == "00")
                {
                    break;
                }
            }

            return i;
        }

        /// <summary>
        /// Wired only to noCategoryButton, but both radio buttons share a group, so toggling either
        /// one changes it and reruns this.
        /// </summary>
        private void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            treeView1.Enabled = !noCategoryButton.Checked;
        }


        private void Cancel_Click(object sender, EventArgs e)
        {
            OnCancel(new EventArgs());
        }

        private void Save_Click(object sender, EventArgs e)
        {
            if (noCategoryButton.Checked)
            {
                Command = null;
            }
            else
            {
                var treeNode = treeView1.SelectedNode;
                if (treeNode == null)
                {
                    TaskDialog.Show("Error", "Please select an 'Omniclass' category.");
                    return;
                }
                // A command passed to the constructor is updated in place, so the caller's
                // instance changes too; otherwise a new one is made.
                if (Command == null)
                {
                    Command = new SetOmniClassCommand((string)treeNode.Tag);
                }
                else
                {
                    Command.OmniCode = (string)treeNode.Tag;
                }
            }

            OnSaveActions(new EventArgs());
        }

        /// <summary>
        /// Returns the constructor's command until Save changes it; null means no category.
        /// </summary>
        public SetOmniClassCommand GetActions()
        {
            return Command;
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
            groupBoxTypeSelection = new System.Windows.Forms.GroupBox();
            treeView1 = new System.Windows.Forms.TreeView();
            categoriesButton = new System.Windows.Forms.RadioButton();
            noCategoryButton = new System.Windows.Forms.RadioButton();
            saveButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            groupBoxTypeSelection.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxTypeSelection
            // 
            groupBoxTypeSelection.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                                           | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            groupBoxTypeSelection.Controls.Add(treeView1);
            groupBoxTypeSelection.Controls.Add(categoriesButton);
            groupBoxTypeSelection.Controls.Add(noCategoryButton);
            groupBoxTypeSelection.Location = new System.Drawing.Point(9, 10);
            groupBoxTypeSelection.Name = "groupBoxTypeSelection";
            groupBoxTypeSelection.Size = new System.Drawing.Size(770, 464);
            groupBoxTypeSelection.TabIndex = 1;
            groupBoxTypeSelection.TabStop = false;
            groupBoxTypeSelection.Text = "Type Selection";
            // 
            // treeView1
            // 
            treeView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                               | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            treeView1.Location = new System.Drawing.Point(5, 64);
            treeView1.Name = "treeView1";
            treeView1.Size = new System.Drawing.Size(759, 389);
            treeView1.TabIndex = 4;
            // 
            // categoriesButton
            // 
            categoriesButton.AutoSize = true;
            categoriesButton.Location = new System.Drawing.Point(5, 41);
            categoriesButton.Name = "categoriesButton";
            categoriesButton.Size = new System.Drawing.Size(155, 17);
            categoriesButton.TabIndex = 1;
            categoriesButton.TabStop = true;
            categoriesButton.Text = "Omniclass categories";
            categoriesButton.UseVisualStyleBackColor = true;
            // 
            // noCategoryButton
            // 
            noCategoryButton.AutoSize = true;
            noCategoryButton.Location = new System.Drawing.Point(5, 18);
            noCategoryButton.Name = "noCategoryButton";
            noCategoryButton.Size = new System.Drawing.Size(233, 17);
            noCategoryButton.TabIndex = 0;
            noCategoryButton.TabStop = true;
            noCategoryButton.Text = "No Omniclass category";
            noCategoryButton.UseVisualStyleBackColor = true;
            noCategoryButton.CheckedChanged += new EventHandler(RadioButton2_CheckedChanged);
            // 
            // saveButton
            // 
            saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            saveButton.Location = new System.Drawing.Point(689, 479);
            saveButton.Name = "saveButton";
            saveButton.Size = new System.Drawing.Size(90, 23);
            saveButton.TabIndex = 2;
            saveButton.Text = "Save";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += new EventHandler(Save_Click);
            // 
            // cancelButton
            // 
            cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            cancelButton.Location = new System.Drawing.Point(593, 479);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(90, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(Cancel_Click);
            // 
            // OmniClassManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cancelButton);
            Controls.Add(saveButton);
            Controls.Add(groupBoxTypeSelection);
            Name = "OmniClassManager";
            Size = new System.Drawing.Size(782, 505);
            groupBoxTypeSelection.ResumeLayout(false);
            groupBoxTypeSelection.PerformLayout();
            ResumeLayout(false);
        }
    }
}
