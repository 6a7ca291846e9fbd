/*
 * Hosts a side menu of buttons that each swap a material-editing form into the host's right-hand
 * view, and gathers the material commands those forms work on. The constructor reads the active
 * document's family materials once and splits the incoming commands by type into three
 * collections. Each click handler hands one of those collections to a new form, together with the
 * materials not yet named in it. GetMaterialCommands later reads the same collections back, so it
 * returns whatever they hold at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using FamilyProcessor.Commands;
using FamilyProcessor.Services;

namespace FamilyProcessor.Forms.MaterialManager
{
    public class MaterialsManager : View
    {
        /// <summary>
        /// Read once in the constructor, so every form is filtered from this same snapshot and
        /// later document changes are not seen here.
        /// </summary>
        private List<Material> _materials;
        private List<DeleteMaterialCommand> _deleteCommands;
        private BindingList<AddMaterialCommand> _addCommands;
        private BindingList<ChangeMaterialCommand> _changeCommands;
        private IContainer components;
        private System.Windows.Forms.Button addMaterialButton;
        private System.Windows.Forms.Button deleteMaterialButton;
        private System.Windows.Forms.Button changeMaterialButton;
        private System.Windows.Forms.Button mainMenuButton;
        public MaterialsManager(MaterialServices materialServices, List<ICommand> commands, IHost host) : base(host)
        {
            InitializeComponent();
            _materials = materialServices.GetFamilyMaterials(ProcessorCommand.Application.ActiveUIDocument.Document);
            _deleteCommands = commands.Where(c => c is DeleteMaterialCommand).Cast<DeleteMaterialCommand>().ToList();
            var addCommands = commands.Where(c => c is AddMaterialCommand).Cast<AddMaterialCommand>().ToList();
            // BindingList wraps the filtered list rather than copying it, and this one instance is
            // handed to every AddMaterialForm opened later.
            _addCommands = new BindingList<AddMaterialCommand>(addCommands);
            var changeCommands = commands.Where(c => c is ChangeMaterialCommand).Cast<ChangeMaterialCommand>().ToList();
            _changeCommands = new BindingList<ChangeMaterialCommand>(changeCommands);
            // Opens the delete form as the first right-hand view; the handler ignores its
            // arguments, so passing nulls works.
            _ButtonDeleteMaterial_Click(null, null);
        }
        private void _ButtonDeleteMaterial_Click(object sender, EventArgs e)
        {
            // Leaves out materials some delete command already names, matched by Name; commands
            // with no Material are skipped rather than dereferenced.
            var view = new DeleteMaterialsForm(_materials.Where(m =>
                !_deleteCommands.Any(c => c.Material != null && c.Material.Name == m.Name)).ToList(), _deleteCommands);
            Host.SetActiveButton(deleteMaterialButton);
            Host.SwitchRightView(view);
        }
        private void _ButtonAddMaterial_Click(object sender, EventArgs e)
        {
            var view =
                new AddMaterialForm(
                    _materials.Where(m => !_addCommands.Any(c => c.MaterialName == m.Name)).ToList(),
                    _addCommands);
            Host.SetActiveButton(addMaterialButton);
            Host.SwitchRightView(view);
        }
        private void _ButtonChangeMaterial_Click(object sender, EventArgs e)
        {
            var view =
                new ChangeMaterialForm(
                    _materials.Where(m => !_changeCommands.Any(c => c.MaterialName == m.Name)).ToList(),
                    _changeCommands);
            Host.SetActiveButton(changeMaterialButton);
            Host.SwitchRightView(view);
        }
        /// <summary>
        /// Builds a new list in a fixed order: delete commands first, then add, then change.
        /// </summary>
        public List<ICommand> GetMaterialCommands()
        {
            var commands = new List<ICommand>();

            var deleteCommands = _deleteCommands.Cast<ICommand>().ToList();
            var addCommands = _addCommands.Cast<ICommand>().ToList();
            var changeCommands = _changeCommands.Cast<ICommand>().ToList();
            
            commands.AddRange(deleteCommands);
            commands.AddRange(addCommands);
            commands.AddRange(changeCommands);
            return commands;
        }

        private void _GoToMainMenu_Click(object sender, EventArgs e)
        {
            Host.GoToMainView();
            Host.GoToLogView();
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
        /// Buttons are 59 pixels tall but spaced 57 apart, so neighbours overlap by two pixels; tab
        /// order starts at the add button although delete sits on top.
        /// </summary>
        private void InitializeComponent()
        {
            mainMenuButton = new System.Windows.Forms.Button();
            changeMaterialButton = new System.Windows.Forms.Button();
            deleteMaterialButton = new System.Windows.Forms.Button();
            addMaterialButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // mainMenuButton
            // 
            mainMenuButton.Location = new System.Drawing.Point(0, 171);
            mainMenuButton.Name = "mainMenuButton";
            mainMenuButton.Size = new System.Drawing.Size(242, 59);
            mainMenuButton.TabIndex = 6;
            mainMenuButton.Text = "Main Menu";
            mainMenuButton.UseVisualStyleBackColor = true;
            mainMenuButton.Click += new EventHandler(_GoToMainMenu_Click);
            // 
            // changeMaterialButton
            // 
            changeMaterialButton.Location = new System.Drawing.Point(0, 114);
            changeMaterialButton.Name = "changeMaterialButton";
            changeMaterialButton.Size = new System.Drawing.Size(242, 59);
            changeMaterialButton.TabIndex = 2;
            changeMaterialButton.Text = "Change Materials";
            changeMaterialButton.UseVisualStyleBackColor = true;
            changeMaterialButton.Click += new EventHandler(_ButtonChangeMaterial_Click);
            // 
            // deleteMaterialButton
            // 
            deleteMaterialButton.Location = new System.Drawing.Point(0, 0);
            deleteMaterialButton.Name = "deleteMaterialButton";
            deleteMaterialButton.Size = new System.Drawing.Size(242, 59);
            deleteMaterialButton.TabIndex = 1;
            deleteMaterialButton.Text = "Delete Materials";
            deleteMaterialButton.UseVisualStyleBackColor = true;
            deleteMaterialButton.Click += new EventHandler(_ButtonDeleteMaterial_Click);
            // 
            // addMaterialButton
            // 
            addMaterialButton.Location = new System.Drawing.Point(0, 57);
            addMaterialButton.Name = "addMaterialButton";
            addMaterialButton.Size = new System.Drawing.Size(242, 59);
            addMaterialButton.TabIndex = 0;
            addMaterialButton.Text = "Add Materials";
            addMaterialButton.UseVisualStyleBackColor = true;
            addMaterialButton.Click += new EventHandler(_ButtonAddMaterial_Click);
            // 
            // MaterialsManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.AppWorkspace;
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Controls.Add(mainMenuButton);
            Controls.Add(changeMaterialButton);
            Controls.Add(deleteMaterialButton);
            Controls.Add(addMaterialButton);
            Name = "MaterialsManager";
            Size = new System.Drawing.Size(243, 694);
            ResumeLayout(false);
        }
    }
}
