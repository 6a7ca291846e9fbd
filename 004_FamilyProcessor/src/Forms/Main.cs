/*
 * Collects the pending edits a user builds up in several manager views and hands them on as one
 * command list. Each manager view gets this control's current list of material or parameter
 * commands, and the edited list is copied back into the field when that view is disposed.
 * LoadCommands seeds the three fields from a mixed list. GetCommands and GetCommandsToDo read the
 * same fields, so whatever a manager last returned on disposal is what gets applied or described.
 */
using FamilyProcessor.Commands;
using FamilyProcessor.Forms.ParameterManager;
using FamilyProcessor.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FamilyProcessor.Forms
{
    public partial class Main : View
    {
        /// <summary>
        /// Holds at most one omni-class command; null means none is pending and it is left out of
        /// every output.
        /// </summary>
        SetOmniClassCommand omniClassCommande;
        MaterialServices materialServices;
        SharedParametersService sharedParameterService;
        ParameterService currentParaService;
        List<ICommand> Material_Commands;
        List<ICommand> Parameter_Commands;
        #region constructors

        /// <summary>
        /// Both constructors build the same services from ProcessorCommand.Application, so an
        /// active UI document must exist when the control is created.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            materialServices = new MaterialServices();
            sharedParameterService = new SharedParametersService(ProcessorCommand.Application.Application);
            currentParaService = new ParameterService(ProcessorCommand.Application.ActiveUIDocument.Document);
            Material_Commands = new List<ICommand>();
            Parameter_Commands = new List<ICommand>();
        }

        public Main(IHost host) : base(host)
        {
            InitializeComponent();
            materialServices = new MaterialServices();
            sharedParameterService = new SharedParametersService(ProcessorCommand.Application.Application);
            currentParaService = new ParameterService(ProcessorCommand.Application.ActiveUIDocument.Document);
            Material_Commands = new List<ICommand>();
            Parameter_Commands = new List<ICommand>();
        }
        #endregion
        private void btn_OmniClassManager_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Takes the command from the sending OmniClassManager, so the sender must be that type or
        /// the cast throws.
        /// </summary>
        private void btn_OmniClassManager_valueChanged(object sender, EventArgs e)
        {
            OmniClassManager omniClassManager = (OmniClassManager)sender;
            omniClassCommande = omniClassManager.Command;
            Host.DeactivateButton(btn_OmniClassManager);
        }

        private void btn_Materials_Manager_Click(object sender, EventArgs e)
        {
            // A new manager is built on each click and receives the current list, so earlier edits
            // are shown again rather than lost.
            MaterialManager.MaterialsManager materialsManager = new MaterialManager.MaterialsManager(materialServices, Material_Commands, Host);
            materialsManager.Disposed += MaterialsManager_Disposed;
            Host.SwitchLeftView(materialsManager);
        }

        //Materials Manager form is disposed
        private void MaterialsManager_Disposed(object sender, EventArgs e)
        {
            // Replaces the whole material list with the manager's result instead of merging, so
            // edits are only kept once the view has been disposed.
            MaterialManager.MaterialsManager materialsManager = (MaterialManager.MaterialsManager)sender;
            this.Material_Commands = materialsManager.GetMaterialCommands();
        }

        internal void LoadCommands(List<ICommand> CommandList)
        {
            // FirstOrDefault returns null when there is no match, and casting null is allowed, so
            // this field is cleared. Only the first omni-class command is kept.
            omniClassCommande = (SetOmniClassCommand)CommandList.FirstOrDefault(r => r is SetOmniClassCommand);
            // Commands whose types are not named in these filters are dropped. Both lists are
            // replaced, not appended to.
            Material_Commands = CommandList.Where(r => r is AddMaterialCommand || r is DeleteMaterialCommand || r is ChangeMaterialCommand).ToList();
            Parameter_Commands = CommandList.Where(r => r is DeleteParameterCommand || r is ChangeParameterCommand || r is AddParameterCommand || r is ReplaceParameterCommand).ToList();

        }

        private void btn_Parameters_Manager_Click(object sender, EventArgs e)
        {
            ParameterManager.ParameterManager parameterManager = new ParameterManager.ParameterManager(currentParaService,sharedParameterService,Parameter_Commands, Host);
            parameterManager.Disposed += ParameterManager_Disposed;
            Host.SwitchLeftView(parameterManager);
        }
        //Parameter Manager form is disposed
        private void ParameterManager_Disposed(object sender, EventArgs e)
        {
            ParameterManager.ParameterManager parameterManager = (ParameterManager.ParameterManager)sender;
            this.Parameter_Commands = parameterManager.GetParameterCommands();
        }

        /// <summary>
        /// Opens modally, so the caller waits here until the dialog closes. The designer hides this
        /// button.
        /// </summary>
        private void btn_SharedParameterFile_Click(object sender, EventArgs e)
        {
            SharedParameterFile.SharedParameterFileManager sharedParameterFileManager = new SharedParameterFile.SharedParameterFileManager(sharedParameterService);
            sharedParameterFileManager.ShowDialog();
        }

        private void btn_AssignToFamilies_Click(object sender, EventArgs e)
        {
            // Receives a new list from GetCommands, built when the button is clicked, so later
            // changes to the fields do not reach an already-open dialog.
            SaveAndShareForms.SaveAndShareForm assignToFamilies = new SaveAndShareForms.SaveAndShareForm(GetCommands());
            assignToFamilies.ShowDialog();
        }

        /// <summary>
        /// The order is fixed: the omni-class command, then material commands, then parameter
        /// commands. For example, one omni-class command, two material commands and one parameter
        /// command give four items with the omni-class command at index 0.
        /// </summary>
        public  List<ICommand>  GetCommands() 
        {
            List<ICommand> commands = new List<ICommand>();
            if(omniClassCommande != null)
            { commands.Add(omniClassCommande); }
            commands.AddRange(Material_Commands);
            commands.AddRange(Parameter_Commands);
            return commands;
        }
        /// <summary>
        /// GET ALL COMMANDS COMMING FROM THE MAIN FORM
        /// </summary>
        /// <returns>Commands in string</returns>
        public string GetCommandsToDo()
        {
            List<ICommand> commands = GetCommands();
            string Content = String.Empty;
            if (omniClassCommande != null)
            {
                Content += "Set OmniClass " + Environment.NewLine;
                Content += "\t" + omniClassCommande.GetDescription() + Environment.NewLine;
            }

            // A section heading is only written when its list has items. For example, one material
            // command and no parameter commands give "Material Commands" followed by a single
            // tab-indented description line.
            if (Material_Commands.Count > 0)
            {
                Content += "Material Commands" + Environment.NewLine;
            }
            foreach (ICommand command in Material_Commands)
            {
                Content += "\t" + command.GetDescription() + Environment.NewLine;
            }
            if (Parameter_Commands.Count > 0)
            {
                Content += "Shared Parameter Commands" + Environment.NewLine;
            }
            foreach (ICommand command in Parameter_Commands)
            {
                Content += "\t" + command.GetDescription() + Environment.NewLine;
            }

            return Content;
        }
        public SharedParametersService GetSharedParameterService()
        {
            return sharedParameterService;
        }
    }
}
