/*
 * Gives a side panel of parameter actions for a Revit family. The constructor sorts the incoming
 * commands into one collection per kind. Each button opens a form in the host's right view and
 * passes that kind's collection by reference. Forms that pick a parameter also get the document's
 * definitions, minus those that already have a command of that kind. GetParameterCommands joins
 * all the collections in a fixed order, and the delete view opens first.
 */
namespace FamilyProcessor.Forms.ParameterManager
{
    using FamilyProcessor.Commands;
    using FamilyProcessor.Services;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Autodesk.Revit.DB;

    /// <summary>
    /// Class to control the actions when the user want to manipulate parameters.
    /// </summary>
    public class ParameterManager : FamilyProcessor.View
    {
        private ParameterService m_ParameterServices;
        private SharedParametersService m_SharedParametersServices;
        /// <summary>
        /// Parameter definitions read once in the constructor and never refreshed, so every form
        /// filters the same list.
        /// </summary>
        private List<Definition> m_Definitions;
        /// <summary>
        /// Add commands whose IsSharedParameter is false; the shared ones go in the next field, so
        /// one add command never sits in both.
        /// </summary>
        private BindingList<IAddCommand> m_AddLocalParameterCommands;
        private BindingList<IAddCommand> m_AddSharedParameterCommands;
        private BindingList<ReplaceParameterCommand> m_ReplaceParameterCommands;
        /// <summary>
        /// Delete commands are matched by the Parameter object's name rather than by a
        /// ParameterName string.
        /// </summary>
        private List<DeleteParameterCommand> m_DeleteParameterCommands;
        private BindingList<ChangeParameterCommand> m_ChangeParameterCommands;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The constructor of the Parameter Manager.
        /// </summary>
        /// <param name="parameterServices">
        /// The param that contains the parameters of the document.
        /// </param>
        /// <param name="sharedParametersService">
        /// The param that contains the data of the shared parameters.
        /// </param>
        public ParameterManager(
            ParameterService parameterServices,
            SharedParametersService sharedParametersService,
            List<FamilyProcessor.Commands.ICommand> commands,
            IHost host) : base(host)
        {
            this.InitializeComponent();
            this.m_ParameterServices = parameterServices;
            this.m_SharedParametersServices = sharedParametersService;
            // Collects each parameter's Definition, keeping the order GetParameters returns.
            this.m_Definitions = this.m_ParameterServices.GetParameters()
                .Select(e => e.Definition)
                .ToList();
            // Must run before the next line, because the delete handler queries
            // m_DeleteParameterCommands and would throw on a null list.
            this.GetCommands(commands);
            // Opens the delete form as the initial right view; the handler ignores its sender and
            // event arguments, so null is passed.
            this.Btn_DeleteParameter_Click(null, null);
        }

        /// <summary>
        /// Each command is matched by type into the lists below, and a command matching none of
        /// them is dropped. Example: a list holding one shared add, one local add and one delete
        /// fills the shared, local and delete lists with one item each and leaves replace and
        /// change empty.
        /// </summary>
        private void GetCommands(List<FamilyProcessor.Commands.ICommand> e)
        {
            this.m_AddLocalParameterCommands = new BindingList<FamilyProcessor.Commands.IAddCommand>(
                e.Where(i => i is FamilyProcessor.Commands.IAddCommand)
                .Cast<FamilyProcessor.Commands.IAddCommand>()
                .Where(i => !i.IsSharedParameter())
                .ToList());
            this.m_AddSharedParameterCommands = new BindingList<FamilyProcessor.Commands.IAddCommand>(
                e.Where(i => i is FamilyProcessor.Commands.IAddCommand)
                .Cast<FamilyProcessor.Commands.IAddCommand>()
                .Where(i => i.IsSharedParameter())
                .ToList());
            this.m_ReplaceParameterCommands = new BindingList<ReplaceParameterCommand>(
                e.Where(i => i is ReplaceParameterCommand)
                .Cast<ReplaceParameterCommand>()
                .ToList());
            this.m_DeleteParameterCommands = e
                .Where(i => i is DeleteParameterCommand)
                .Cast<DeleteParameterCommand>()
                .ToList();
            this.m_ChangeParameterCommands = new BindingList<ChangeParameterCommand>(
                e.Where(i => i is ChangeParameterCommand)
                .Cast<ChangeParameterCommand>()
                .ToList());
        }

        private void Btn_AddParameter_Click(object sender, EventArgs e)
        {
            // Offers only definitions without a local add command of the same name whose
            // BuiltInParameter is INVALID, which excludes Revit built-ins. Example: with
            // definitions A and B, a built-in, and an add command for A, the form receives only B.
            AddParameterForm manager = new AddParameterForm(
                this.m_Definitions
                .Where(i => !this.m_AddLocalParameterCommands.Any(j => j.ParameterName == i.Name))
                .Where(i => (i as InternalDefinition).BuiltInParameter == BuiltInParameter.INVALID)
                .ToList(),
                ref this.m_AddLocalParameterCommands);
            // The form is shown first and the button is then marked active, so the highlight
            // matches the visible form.
            this.Host.SwitchRightView(manager);
            this.Host.SetActiveButton(this.Btn_AddParameter);
        }

        private void Btn_ReplaceParameter_Click(object sender, EventArgs e)
        {
            // Same filtering as the add form, keyed on replace commands, and the shared parameter
            // service is passed along.
            ReplaceParametersForm manager = new ReplaceParametersForm(
                this.m_Definitions
                .Where(i => !this.m_ReplaceParameterCommands.Any(j => j.ParameterName == i.Name))
                .Where(i => (i as InternalDefinition).BuiltInParameter == BuiltInParameter.INVALID)
                .ToList(),
                this.m_SharedParametersServices,
                ref this.m_ReplaceParameterCommands);
            this.Host.SwitchRightView(manager);
            this.Host.SetActiveButton(this.Btn_ReplaceParameter);
        }

        private void Btn_DeleteParameter_Click(object sender, EventArgs e)
        {
            // Commands with a null Parameter are skipped, so they never hide a definition from the
            // delete list.
            DeleteParametersForm manager = new DeleteParametersForm(
                this.m_Definitions
                .Where(i => !this.m_DeleteParameterCommands.Any(j => j.Parameter != null && j.Parameter.Name == i.Name))
                .Where(i => (i as InternalDefinition).BuiltInParameter == BuiltInParameter.INVALID)
                .ToList(),
                this.m_SharedParametersServices,
                ref this.m_DeleteParameterCommands);
            this.Host.SwitchRightView(manager);
            this.Host.SetActiveButton(this.Btn_DeleteParameter);
        }

        private void Btn_ChangeParameter_Click(object sender, EventArgs e)
        {
            // Unlike the other forms, no BuiltInParameter filter is applied, so built-in
            // parameters can also be offered for modification.
            ChangeParametersForm manager = new ChangeParametersForm(
               this.m_Definitions
               .Where(i => !this.m_ChangeParameterCommands.Any(j => j.ParameterName == i.Name))
               .ToList(),
               this.m_SharedParametersServices,
               ref this.m_ChangeParameterCommands);
            this.Host.SwitchRightView(manager);
            this.Host.SetActiveButton(this.Btn_ChangeParameter);
        }

        /// <summary>
        /// It returns the list of the parameter commands.
        /// </summary>
        /// <returns>IT returns the list of the parameter commands.</returns>
        public List<FamilyProcessor.Commands.ICommand> GetParameterCommands()
        {
            // Builds a new list each call, so callers may change it without touching the panel's
            // collections.
            List<FamilyProcessor.Commands.ICommand> parameterCommands = new List<FamilyProcessor.Commands.ICommand>();
            List<FamilyProcessor.Commands.ICommand> deleteCommands = this.m_DeleteParameterCommands
                .Cast<FamilyProcessor.Commands.ICommand>()
                .ToList();
            List<FamilyProcessor.Commands.ICommand> addLocalCommands = this.m_AddLocalParameterCommands
                .Cast<FamilyProcessor.Commands.ICommand>()
                .ToList();
            List<FamilyProcessor.Commands.ICommand> addSharedCommands = this.m_AddSharedParameterCommands
                .Cast<FamilyProcessor.Commands.ICommand>()
                .ToList();
            List<FamilyProcessor.Commands.ICommand> replaceCommands = this.m_ReplaceParameterCommands
                .Cast<FamilyProcessor.Commands.ICommand>()
                .ToList();
            List<FamilyProcessor.Commands.ICommand> modifyCommands = this.m_ChangeParameterCommands
                .Cast<FamilyProcessor.Commands.ICommand>()
                .ToList();
            // Callers receive deletes first, then shared adds, local adds, replaces and changes.
            parameterCommands.AddRange(deleteCommands);
            parameterCommands.AddRange(addSharedCommands);
            parameterCommands.AddRange(addLocalCommands);
            parameterCommands.AddRange(replaceCommands);
            parameterCommands.AddRange(modifyCommands);
            return parameterCommands;
        }

        private void Button_GoToLog_Click(object sender, EventArgs e)
        {
            // Returns to the main view before asking the host to show the log.
            this.Host.GoToMainView();
            this.Host.GoToLogView();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not when called from
            // a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Six buttons stack at x = 0, 59 pixels tall and spaced 57 apart, so neighbours overlap by
        /// 2 pixels. The shared-add button wires its handler inline and gives its form the shared
        /// parameter service and collection, with no document definitions.
        /// </summary>
        private void InitializeComponent()
        {
            this.Button_GoToLog = new System.Windows.Forms.Button();
            this.Btn_ChangeParameter = new System.Windows.Forms.Button();
            this.Btn_DeleteParameter = new System.Windows.Forms.Button();
            this.Btn_ReplaceParameter = new System.Windows.Forms.Button();
            this.Btn_AddSharedParameter = new System.Windows.Forms.Button();
            this.Btn_AddParameter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Button_GoToLog
            // 
            this.Button_GoToLog.Location = new System.Drawing.Point(0, 285);
            this.Button_GoToLog.Name = "Button_GoToLog";
            this.Button_GoToLog.Size = new System.Drawing.Size(242, 59);
            this.Button_GoToLog.TabIndex = 5;
            this.Button_GoToLog.Text = "Log";
            this.Button_GoToLog.UseVisualStyleBackColor = true;
            this.Button_GoToLog.Click += new System.EventHandler(this.Button_GoToLog_Click);
            // 
            // Btn_ChangeParameter
            // 
            this.Btn_ChangeParameter.Location = new System.Drawing.Point(0, 228);
            this.Btn_ChangeParameter.Name = "Btn_ChangeParameter";
            this.Btn_ChangeParameter.Size = new System.Drawing.Size(242, 59);
            this.Btn_ChangeParameter.TabIndex = 4;
            this.Btn_ChangeParameter.Text = "Modify Parameter";
            this.Btn_ChangeParameter.UseVisualStyleBackColor = true;
            this.Btn_ChangeParameter.Click += new System.EventHandler(this.Btn_ChangeParameter_Click);
            // 
            // Btn_DeleteParameter
            // 
            this.Btn_DeleteParameter.Location = new System.Drawing.Point(0, 0);
            this.Btn_DeleteParameter.Name = "Btn_DeleteParameter";
            this.Btn_DeleteParameter.Size = new System.Drawing.Size(242, 59);
            this.Btn_DeleteParameter.TabIndex = 3;
            this.Btn_DeleteParameter.Text = "Delete Parameter";
            this.Btn_DeleteParameter.UseVisualStyleBackColor = true;
            this.Btn_DeleteParameter.Click += new System.EventHandler(this.Btn_DeleteParameter_Click);
            // 
            // Btn_ReplaceParameter
            // 
            this.Btn_ReplaceParameter.Location = new System.Drawing.Point(0, 171);
            this.Btn_ReplaceParameter.Name = "Btn_ReplaceParameter";
            this.Btn_ReplaceParameter.Size = new System.Drawing.Size(242, 59);
            this.Btn_ReplaceParameter.TabIndex = 2;
            this.Btn_ReplaceParameter.Text = "Replace Parameter";
            this.Btn_ReplaceParameter.UseVisualStyleBackColor = true;
            this.Btn_ReplaceParameter.Click += new System.EventHandler(this.Btn_ReplaceParameter_Click);
            // 
            // Btn_AddSharedParameter
            // 
            this.Btn_AddSharedParameter.Location = new System.Drawing.Point(0, 114);
            this.Btn_AddSharedParameter.Name = "Btn_AddSharedParameter";
            this.Btn_AddSharedParameter.Size = new System.Drawing.Size(242, 59);
            this.Btn_AddSharedParameter.TabIndex = 1;
            this.Btn_AddSharedParameter.Text = "Add Shared Parameters";
            this.Btn_AddSharedParameter.UseVisualStyleBackColor = true;
            this.Btn_AddSharedParameter.Click += new System.EventHandler((sender, e) =>
            {
                AddSharedParametersForm manager = new AddSharedParametersForm(
                this.m_SharedParametersServices,
                ref this.m_AddSharedParameterCommands);
                this.Host.SwitchRightView(manager);
                this.Host.SetActiveButton(this.Btn_AddSharedParameter);
            });
            // 
            // Btn_AddParameter
            // 
            this.Btn_AddParameter.Location = new System.Drawing.Point(0, 57);
            this.Btn_AddParameter.Name = "Btn_AddParameter";
            this.Btn_AddParameter.Size = new System.Drawing.Size(242, 59);
            this.Btn_AddParameter.TabIndex = 0;
            this.Btn_AddParameter.Text = "Add Local Parameter";
            this.Btn_AddParameter.UseVisualStyleBackColor = true;
            this.Btn_AddParameter.Click += new System.EventHandler(this.Btn_AddParameter_Click);
            // 
            // ParameterManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.Button_GoToLog);
            this.Controls.Add(this.Btn_ChangeParameter);
            this.Controls.Add(this.Btn_DeleteParameter);
            this.Controls.Add(this.Btn_ReplaceParameter);
            this.Controls.Add(this.Btn_AddSharedParameter);
            this.Controls.Add(this.Btn_AddParameter);
            this.Name = "ParameterManager";
            this.Size = new System.Drawing.Size(243, 694);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Designer buttons created in InitializeComponent; the add buttons are also passed to
        /// Host.SetActiveButton.
        /// </summary>
        private Button Btn_AddSharedParameter;
        private Button Btn_AddParameter;
        private Button Button_GoToLog;
        private Button Btn_ChangeParameter;
        private Button Btn_DeleteParameter;
        private Button Btn_ReplaceParameter;
    }
}
