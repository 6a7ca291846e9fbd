/*
 * Holds the pending parameter commands for one family, split by kind into separate lists, so that
 * each kind can be edited on its own and then collected again. The constructor reads the family's
 * parameter definitions once and then sorts the incoming commands. RefreshCommands replaces all
 * five lists from a new command list. The getters hand out copied lists for editing, and the
 * setters store the edited lists back. GetParameterCommands flattens the lists into one list again
 * in a fixed order.
 */
using FamilyProcessor.Commands;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace FamilyProcessor.Services
{
    public class ParameterActionService
    {
        private ParameterService parameterService;
        private SharedParametersService sharedParametersService;
        private List<Definition> discRevitParameters;
        private BindingList<IAddCommand> addParametersCommand;
        private BindingList<IAddCommand> addSharedCommands;
        private BindingList<ReplaceParameterCommand> replaceCommands;
        private List<DeleteParameterCommand> deleteCommands;
        private BindingList<ChangeParameterCommand> changeParameterCommands;

        public ParameterActionService(ParameterService parameterServices, SharedParametersService sharedParametersService, List<ICommand> commands)
        {
            this.parameterService = parameterServices;
            this.sharedParametersService = sharedParametersService;
            // The definitions are captured once, at construction. Later changes to the family are
            // not seen by GetAllFamilyParameters unless a new instance is built.
            discRevitParameters = this.parameterService.GetParameters().Select(x => x.Definition).ToList();
            SortCommands(commands);

        }
        private void SortCommands(List<ICommand> e)
        {
            // Add commands are split on IsSharedParameter, so each IAddCommand lands in exactly
            // one of the two add lists. A command that is none of the sorted types is kept in no
            // list and does not come back from GetParameterCommands.
            var tempAddParameterCommand = e.Where(x => x is IAddCommand).Cast<IAddCommand>().Where(x => x.IsSharedParameter() == false).ToList();
            this.addParametersCommand = new BindingList<IAddCommand>(tempAddParameterCommand);
            var tempAddSharedCommand = e.Where(x => x is IAddCommand).Cast<IAddCommand>().Where(x => x.IsSharedParameter() == true).ToList();
            this.addSharedCommands = new BindingList<IAddCommand>(tempAddSharedCommand);
            var tempReplaceCommands = e.Where(x => x is ReplaceParameterCommand).Cast<ReplaceParameterCommand>().ToList();
            this.replaceCommands = new BindingList<ReplaceParameterCommand>(tempReplaceCommands);

            // Delete commands are held in a plain List rather than a BindingList, unlike the other
            // kinds.
            this.deleteCommands = e.Where(x => x is DeleteParameterCommand).Cast<DeleteParameterCommand>().ToList();
            var tempChangeCommands = e.Where(x => x is ChangeParameterCommand).Cast<ChangeParameterCommand>().ToList();
            this.changeParameterCommands = new BindingList<ChangeParameterCommand>(tempChangeCommands);
        }
        internal void RefreshCommands(List<ICommand> e)
        {
            SortCommands(e);
        }

        public List<DeleteParameterCommand> GetDeleteCommands()
        {
            // ToList gives the caller a new list, but the command objects inside it are the same
            // ones this service holds.
            return deleteCommands.ToList();
        }
        public void SetDeleteCommands(List<DeleteParameterCommand> deleteCommands)
        {
            this.deleteCommands = deleteCommands;
        }
        public BindingList<IAddCommand> GetAddParameters()
        {

            // Each getter returns a new BindingList, so edits made through a bound control do not
            // reach the stored list until the matching setter is called.
            return new BindingList<IAddCommand>(addParametersCommand.ToList()); ;
        }
        public void SetAddCommands(BindingList<IAddCommand> addParametersCommand)
        {
            // Each setter stores the caller's list itself, not a copy, so later changes to that
            // list show up here.
            this.addParametersCommand = addParametersCommand;
        }
        public BindingList<IAddCommand> GetAddSharedParameters()
        {
            return new BindingList<IAddCommand>(addSharedCommands.ToList());
        }
        public void SetAddSharedCommands(BindingList<IAddCommand> addSharedCommands)
        {
            this.addSharedCommands = addSharedCommands;
        }
        public BindingList<ChangeParameterCommand> GetChangeCommands()
        {
            return new BindingList<ChangeParameterCommand>(changeParameterCommands.ToList());
        }
        public void SetChangeCommands(BindingList<ChangeParameterCommand> changeParameterCommands)
        {
            this.changeParameterCommands = changeParameterCommands;
        }
        public BindingList<ReplaceParameterCommand> GetReplaceCommands()
        {
            return new BindingList<ReplaceParameterCommand>(replaceCommands.ToList());
        }
        public void SetReplaceCommands(BindingList<ReplaceParameterCommand> replaceCommands)
        {
            this.replaceCommands = replaceCommands;
        }

        public List<ICommand> GetParameterCommands()
        {
            // The result lists deletes first, then shared adds, then plain adds, then replaces,
            // then changes. Within each kind, the commands keep the order of their stored list.
            List<ICommand> commands = new List<ICommand>();
            List<ICommand> tempDeleteCommands = deleteCommands.ToList().Cast<ICommand>().ToList();
            List<ICommand> tempAddParameters = addParametersCommand.ToList().Cast<ICommand>().ToList();
            List<ICommand> tempAddSharedParameters = addSharedCommands.ToList().Cast<ICommand>().ToList();
            List<ICommand> tempReplaceCommands = replaceCommands.ToList().Cast<ICommand>().ToList();
            List<ICommand> tempChangeCommands = changeParameterCommands.ToList().Cast<ICommand>().ToList();
            commands.AddRange(tempDeleteCommands);
            commands.AddRange(tempAddSharedParameters);
            commands.AddRange(tempAddParameters);
            commands.AddRange(tempReplaceCommands);
            commands.AddRange(tempChangeCommands);
            return commands;
        }

        internal List<Definition> GetAllFamilyParameters()
        {
            // Returns the stored list itself, so a caller that changes it changes what later calls
            // return.
            return discRevitParameters;
        }
    }
}
