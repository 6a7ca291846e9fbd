/*
 * Holds the commands of an edit session split by kind: one OmniClass command, a material list and
 * a parameter list, with the material and parameter groups owned by action services built at
 * construction. DistributeCommands splits a combined list into these groups and pushes them into
 * the services. RefreshCommands pulls the edited lists back, and GetCommands joins them again. The
 * constructor reads ProcessorCommand.Application, so it can only run after the Revit command has
 * started.
 */
using System.Linq;
using System.Collections.Generic;
using FamilyProcessor.Commands;

namespace FamilyProcessor.Services
{
	public class ActionsService
	{
		private SetOmniClassCommand _omniClassCommand;
		private MaterialServices _materialServices;
		private SharedParametersService _sharedParametersService;

		private ParameterService _parameterService;
		private List<ICommand> _materialCommands;
		private List<ICommand> _parameterCommands;
		public MaterialActionService MaterialActionService { get; private set; }
		public ParameterActionService ParameterActionService { get; private set; }
		/// <summary>
		/// The services start with empty command lists; materials and parameters are taken from the
		/// active UI document at this point.
		/// </summary>
		public ActionsService()
		{
			_materialServices = new MaterialServices();
			_sharedParametersService = new SharedParametersService( ProcessorCommand.Application.Application );
			_parameterService = new ParameterService( ProcessorCommand.Application.ActiveUIDocument.Document );

			_materialCommands = new List<ICommand>();
			_parameterCommands = new List<ICommand>();
			MaterialActionService = new MaterialActionService( _materialServices, _materialCommands );
			ParameterActionService = new ParameterActionService( _parameterService, _sharedParametersService, _parameterCommands );
		}

		internal void DistributeCommands( List<ICommand> commands )
		{
			// Only the first OmniClass command is kept, or null if there is none; commands of any
			// type not named in these filters fall into no group and are dropped.
			_omniClassCommand = (SetOmniClassCommand) commands.FirstOrDefault( e => e is SetOmniClassCommand );
			_materialCommands = commands.Where( e => e is AddMaterialCommand || e is DeleteMaterialCommand || e is ChangeMaterialCommand ).ToList();
			_parameterCommands = commands.Where( e => e is DeleteParameterCommand || e is ChangeParameterCommand || e is AddParameterCommand || e is ReplaceParameterCommand ).ToList();

			MaterialActionService.SetCommands( _materialCommands );
			ParameterActionService.RefreshCommands( _parameterCommands );
		}

		/// <summary>
		/// Output order is fixed regardless of input order, for example [OmniClass, DeleteMaterial,
		/// AddParameter], and Execute runs commands in exactly this list order.
		/// </summary>
		public List<ICommand> GetCommands()
		{
			var commands = new List<ICommand>();
			if ( _omniClassCommand != null )
			{
				commands.Add( _omniClassCommand );
			}
			commands.AddRange( _materialCommands );
			commands.AddRange( _parameterCommands );
			return commands;
		}

		public SharedParametersService GetSharedParameterService()
		{
			return _sharedParametersService;
		}

		/// <summary>
		/// Must run after edits in the action services and before GetCommands, otherwise
		/// GetCommands returns the lists from the last distribute or refresh.
		/// </summary>
		internal void RefreshCommands()
		{
			_materialCommands = MaterialActionService.GetMaterialCommands();
			_parameterCommands = ParameterActionService.GetParameterCommands();
		}

		internal void AssignOmniClass( SetOmniClassCommand omniClassInfo )
		{
			_omniClassCommand = omniClassInfo;
		}

		internal SetOmniClassCommand GetOmniClass()
		{
			return _omniClassCommand;
		}
	}
}
