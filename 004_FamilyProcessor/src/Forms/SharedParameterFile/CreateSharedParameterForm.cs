/*
 * Shows the groups and definitions of a shared parameter file in a checkable source tree and
 * mirrors the checked definitions into a target tree, grouped by their owner group's name. Save
 * creates a file at the target path, points SharedParametersService at it, and recreates every
 * target group and definition there. The service keeps one current file, so after a save, later
 * service calls use the new file. Code that checks source group nodes itself produces AfterCheck
 * events with action Unknown, and the group handler ignores those; this is what keeps the two
 * trees in step without cascades.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using FamilyProcessor.Services;

namespace FamilyProcessor.Forms.SharedParameterFile
{
    public class CreateSharedParameterForm : View
    {
        private SharedParametersService sharedParameterService;
        private System.ComponentModel.IContainer components;
        private Button buttonOpenPath;
        private Label sourcePathLabel;
        private System.Windows.Forms.TextBox pathTextBox;
        private TreeView sourceTreeView;
        private TreeView targetTreeView;
        private Label targetPathLabel;
        private System.Windows.Forms.TextBox targetPath;
        private Button buttonBrowseTarget;
        private Button buttonSave;
        private OpenFileDialog openDialog;
        private SaveFileDialog saveDialog;
        private Label sourceHintLabel;

        public CreateSharedParameterForm(SharedParametersService sharedParameterService)
        {
            InitializeComponent();
            this.sharedParameterService = sharedParameterService;
            // This has to follow InitializeComponent, because saveDialog is created there.
            saveDialog.AddExtension = true;
            saveDialog.DefaultExt = StringResolver.Lookup(1963577541);
            saveDialog.Filter = StringResolver.Lookup(1963577587);
        }

        /// <summary>
        /// Fills the source tree only if the service already has a file loaded.
        /// </summary>
        private void SharedParameterFile_Load(object sender, EventArgs e)
        {
            if (sharedParameterService.IsSharedFileLoaded())
            {
                LoadNodes();
                pathTextBox.Text = sharedParameterService.GetFilename();
            }
        }

        /// <summary>
        /// Group nodes are tagged with their DefinitionGroup and child nodes with their definition,
        /// and AfterCheck uses these tags to tell the two apart. Nodes are added after any nodes
        /// already in the tree, which are not cleared.
        /// </summary>
        private void LoadNodes()
        {
            var groups = sharedParameterService.GetGroups();

            foreach (DefinitionGroup g in groups)
            {
                TreeNode[] children = g.Definitions.Select(x => new TreeNode(x.Name) { Tag = x }).ToArray();
                TreeNode node = new TreeNode(g.Name, children);
                node.Tag = g;
                sourceTreeView.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Any node whose tag is not a DefinitionGroup is handled as a definition.
        /// </summary>
        private void SourceTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is DefinitionGroup)
            {
                ParseChildrenInParent(e);
            }
            else
            {
                ParseChild(e);
            }
        }

        private void ParseChild(TreeViewEventArgs e)
        {
            ExternalDefinition ed = e.Node.Tag as ExternalDefinition;

            if (e.Node.Checked)
            {
                PlaceChildInTreeView(ed);
            }
            else
            {
                // The group is found by the owner group's name, the same key PlaceChildInTreeView
                // uses to create it.
                TreeNode groupNode = FindExistingGroupInTargetTreeView(ed.OwnerGroup.Name);

                // The loop runs backwards, so removing a node does not shift the ones still to be
                // visited.
                for (int i = groupNode.Nodes.Count - 1; i >= 0; i--)
                {
                    TreeNode child = groupNode.Nodes[i];
                    if (child.Text == ed.Name)
                    {
                        groupNode.Nodes.Remove(child);
                    }
                }

                // When the last definition leaves, the target group is removed and the source
                // group's box is cleared. That programmatic uncheck arrives with action Unknown
                // and is ignored.
                if (groupNode.Nodes.Count == 0)
                {
                    targetTreeView.Nodes.Remove(groupNode);
                    TreeViewCheck(groupNode.Text, false);
                }
            }
        }

        /// <summary>
        /// Sets Checked on each top-level source node whose text equals name. The resulting
        /// AfterCheck carries TreeViewAction.Unknown.
        /// </summary>
        private void TreeViewCheck(string name, bool checkProperty)
        {
            foreach (TreeNode group in sourceTreeView.Nodes)
            {
                if (group.Text == name)
                {
                    group.Checked = checkProperty;
                }
            }
        }

        private void ParseChildrenInParent(TreeViewEventArgs e)
        {
            // Ignores checks made by code, such as TreeViewCheck from PlaceChildInTreeView.
            // Without this, checking the group for one child would check all its siblings.
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }

            foreach (TreeNode child in e.Node.Nodes)
            {
                if (child.Checked != e.Node.Checked)
                {
                    // Each child change raises its own AfterCheck, which reaches ParseChild, so
                    // the children are added to or removed from the target one at a time.
                    child.Checked = e.Node.Checked;
                }
            }

            if (e.Node.Checked)
            {
                // Afterwards the target group is rebuilt to hold exactly the group's definitions.
                PlaceParentInTreeView(e.Node.Tag as DefinitionGroup);
            }
        }

        private void PlaceChildInTreeView(ExternalDefinition ed)
        {
            TreeNode child = new TreeNode(ed.Name) { Tag = ed };
            TreeNode groupNode = FindExistingGroupInTargetTreeView(ed.OwnerGroup.Name);

            if (groupNode == null)
            {
                groupNode = new TreeNode(ed.OwnerGroup.Name, new TreeNode[] { child });
                groupNode.Tag = ed.OwnerGroup;
                targetTreeView.Nodes.Add(groupNode);
                // Marks the source group checked so it shows that some of its definitions are
                // chosen.
                TreeViewCheck(groupNode.Text, true);
            }
            else
            {
                foreach (TreeNode nodeChild in groupNode.Nodes)
                {
                    // Skips a definition already present under this group, for example when
                    // checking a group checks children that are already there.
                    if (nodeChild.Text == ed.Name)
                    {
                        return;
                    }
                }
                groupNode.Nodes.Add(child);
            }

            groupNode.Expand();
        }

        private void PlaceParentInTreeView(DefinitionGroup dg)
        {
            TreeNode[] children = dg.Definitions.Select(x => new TreeNode(x.Name) { Tag = x }).ToArray();
            TreeNode existingGroup = FindExistingGroupInTargetTreeView(dg.Name);

            if (existingGroup == null)
            {
                existingGroup = new TreeNode(dg.Name, children);
                existingGroup.Tag = dg;
                targetTreeView.Nodes.Add(existingGroup);
            }
            else
            {
                // Replaces the children instead of merging, so the target ends with the group's
                // definitions in source order.
                existingGroup.Nodes.Clear();
                existingGroup.Nodes.AddRange(children);
            }

            existingGroup.Expand();
        }
        /// <summary>
        /// Searches top-level nodes only and returns the first text match, or null if none.
        /// </summary>
        private TreeNode FindExistingGroupInTargetTreeView(string name)
        {
            foreach (TreeNode i in targetTreeView.Nodes)
            {
                if (i.Text == name)
                {
                    return i;
                }
            }

            return null;
        }

        private void ButtonOpenPath_Click(object sender, EventArgs e)
        {
            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                pathTextBox.Text = openDialog.FileName;
                // The source tree is filled again after loading, and new nodes go after any
                // already shown.
                LoadSharedFile(openDialog.FileName);
                LoadNodes();
            }
        }

        private void ButtonBrowseTarget_Click(object sender, EventArgs e)
        {
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                targetPath.Text = saveDialog.FileName;
            }
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches the service to the new, empty file, so the groups and definitions below
                // are created there.
                WriteToNewSharedFile();
                foreach (TreeNode node in targetTreeView.Nodes)
                {
                    DefinitionGroup dg = sharedParameterService.CreateGroup(node.Text);

                    foreach (TreeNode child in node.Nodes)
                    {
                        ExternalDefinition ed = child.Tag as ExternalDefinition;

                        // Only the name and ParameterType of each definition are passed on to the
                        // new file.
                        sharedParameterService.CreateDefinition(ed.Name,
                            ed.ParameterType, dg);
                    }
                }

                TaskDialog.Show(StringResolver.Lookup(1963588339), StringResolver.Lookup(1963577579));
            }
            catch (Exception)
            {
                TaskDialog.Show(StringResolver.Lookup(1963588339), StringResolver.Lookup(1963577477));
            }
        }

        private void WriteToNewSharedFile()
        {
            string path = targetPath.Text;
            // Creates the file, or empties an existing one, and Close releases the handle before
            // the service loads the file.
            File.Create(path).Close();
            LoadSharedFile(path);
            // LoadSharedFile reports errors itself and restores the old path. The filename check
            // is how a failed load is detected, and the throw sends control to ButtonSave's catch.
            if (sharedParameterService.GetFilename() != path)
            {
                throw new InvalidOperationException();
            }
        }

        private void LoadSharedFile(string path)
        {
            // The current path is saved first so it can be put back if setting the new path or
            // loading fails.
            string currentPath = sharedParameterService.GetFilename();
            try
            {
                sharedParameterService.SetFilePath(path);
                sharedParameterService.LoadFile();
            }
            catch (Exception)
            {
                sharedParameterService.SetFilePath(currentPath);
                TaskDialog.Show(StringResolver.Lookup(1963588339), StringResolver.Lookup(1963577532));
            }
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
            buttonOpenPath = new Button();
            sourcePathLabel = new Label();
            pathTextBox = new System.Windows.Forms.TextBox();
            sourceTreeView = new TreeView();
            targetTreeView = new TreeView();
            targetPathLabel = new Label();
            targetPath = new System.Windows.Forms.TextBox();
            buttonBrowseTarget = new Button();
            buttonSave = new Button();
            openDialog = new OpenFileDialog();
            saveDialog = new SaveFileDialog();
            sourceHintLabel = new Label();
            SuspendLayout();

            buttonOpenPath.Location = new System.Drawing.Point(161, 21);
            buttonOpenPath.Name = StringResolver.Lookup(1963577418);
            buttonOpenPath.Size = new System.Drawing.Size(67, 23);
            buttonOpenPath.TabIndex = 2;
            buttonOpenPath.Text = StringResolver.Lookup(1963580626);
            buttonOpenPath.UseVisualStyleBackColor = true;
            buttonOpenPath.Click += new EventHandler(ButtonOpenPath_Click);

            sourcePathLabel.AutoSize = true;
            sourcePathLabel.Location = new System.Drawing.Point(7, 6);
            sourcePathLabel.Name = StringResolver.Lookup(1963586629);
            sourcePathLabel.Size = new System.Drawing.Size(146, 13);
            sourcePathLabel.TabIndex = 0;
            sourcePathLabel.Text = StringResolver.Lookup(1963577471);

            pathTextBox.Location = new System.Drawing.Point(9, 22);
            pathTextBox.Name = StringResolver.Lookup(1963577372);
            pathTextBox.Size = new System.Drawing.Size(146, 20);
            pathTextBox.TabIndex = 1;

            sourceTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            sourceTreeView.CheckBoxes = true;
            sourceTreeView.Location = new System.Drawing.Point(9, 72);
            sourceTreeView.Name = StringResolver.Lookup(1963577357);
            sourceTreeView.Size = new System.Drawing.Size(300, 403);
            sourceTreeView.TabIndex = 3;
            sourceTreeView.AfterCheck += new TreeViewEventHandler(SourceTreeView_AfterCheck);

            targetTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            targetTreeView.Location = new System.Drawing.Point(375, 72);
            targetTreeView.Name = StringResolver.Lookup(1963577376);
            targetTreeView.Size = new System.Drawing.Size(300, 403);
            targetTreeView.TabIndex = 4;

            targetPathLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            targetPathLabel.AutoSize = true;
            targetPathLabel.Location = new System.Drawing.Point(372, 6);
            targetPathLabel.Name = StringResolver.Lookup(1963584992);
            targetPathLabel.Size = new System.Drawing.Size(82, 13);
            targetPathLabel.TabIndex = 5;
            targetPathLabel.Text = StringResolver.Lookup(1963578334);

            targetPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            targetPath.Location = new System.Drawing.Point(375, 21);
            targetPath.Name = StringResolver.Lookup(1963578358);
            targetPath.Size = new System.Drawing.Size(146, 20);
            targetPath.TabIndex = 6;

            buttonBrowseTarget.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonBrowseTarget.Location = new System.Drawing.Point(527, 19);
            buttonBrowseTarget.Name = StringResolver.Lookup(1963578343);
            buttonBrowseTarget.Size = new System.Drawing.Size(67, 23);
            buttonBrowseTarget.TabIndex = 7;
            buttonBrowseTarget.Text = StringResolver.Lookup(1963580626);
            buttonBrowseTarget.UseVisualStyleBackColor = true;
            buttonBrowseTarget.Click += new EventHandler(ButtonBrowseTarget_Click);

            buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSave.Location = new System.Drawing.Point(597, 6);
            buttonSave.Name = StringResolver.Lookup(1963581275);
            buttonSave.Size = new System.Drawing.Size(77, 61);
            buttonSave.TabIndex = 9;
            buttonSave.Text = StringResolver.Lookup(1963578241);
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new EventHandler(ButtonSave_Click);

            sourceHintLabel.AutoSize = true;
            sourceHintLabel.Location = new System.Drawing.Point(9, 52);
            sourceHintLabel.Name = StringResolver.Lookup(1963586748);
            sourceHintLabel.Size = new System.Drawing.Size(260, 13);
            sourceHintLabel.TabIndex = 10;
            sourceHintLabel.Text = StringResolver.Lookup(1963578281);

            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(sourceHintLabel);
            Controls.Add(buttonSave);
            Controls.Add(buttonBrowseTarget);
            Controls.Add(targetPath);
            Controls.Add(targetPathLabel);
            Controls.Add(targetTreeView);
            Controls.Add(sourceTreeView);
            Controls.Add(buttonOpenPath);
            Controls.Add(pathTextBox);
            Controls.Add(sourcePathLabel);
            Name = StringResolver.Lookup(1963578213);
            Size = new System.Drawing.Size(681, 478);
            Load += new EventHandler(SharedParameterFile_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
