/*
 * Keeps the material commands being edited in three typed collections (delete, add and change),
 * plus the materials of the active document read once at construction. The add and change
 * collections are BindingLists, which list-bound controls can observe. The getters hand out new
 * list copies, so an edit to a returned list takes effect only when it is passed back through the
 * matching setter. GetMaterialCommands flattens the three lists in delete, add, change order, and
 * SetCommands performs the reverse split.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Autodesk.Revit.DB;
using FamilyProcessor.Commands;

namespace FamilyProcessor.Services
{
	public class MaterialActionService
	{
		/// <summary>
		/// A snapshot taken at construction; it is not re-read if the document's materials change
		/// later.
		/// </summary>
		private List<Material> materialsList;
		private List<DeleteMaterialCommand> _deleteCommands;
		private BindingList<AddMaterialCommand> _addCommands;
		private BindingList<ChangeMaterialCommand> _changeCommands;
		/// <summary>
		/// Splits the incoming list by type; commands of any other type are ignored.
		/// </summary>
		public MaterialActionService( MaterialServices materialServices, List<ICommand> commands )
		{
			materialsList = materialServices.GetFamilyMaterials( ProcessorCommand.Application.ActiveUIDocument.Document );
			_deleteCommands = commands.Where( e => e is DeleteMaterialCommand ).Cast<DeleteMaterialCommand>().ToList();
			var addList = commands.Where( e => e is AddMaterialCommand ).Cast<AddMaterialCommand>().ToList();
			_addCommands = new BindingList<AddMaterialCommand>( addList );
			var changeList = commands.Where( e => e is ChangeMaterialCommand ).Cast<ChangeMaterialCommand>().ToList();
			_changeCommands = new BindingList<ChangeMaterialCommand>( changeList );
		}

		public List<DeleteMaterialCommand> GetDeleteCommands()
		{
			return _deleteCommands.ToList();
		}

		public void SetDeleteCommands( List<DeleteMaterialCommand> deleteCommands )
		{
			_deleteCommands = deleteCommands;
		}

		public BindingList<AddMaterialCommand> GetAddCommands()
		{
			// Wraps a copied list, so adding or removing items on the result leaves _addCommands
			// unchanged.
			return new BindingList<AddMaterialCommand>( _addCommands.ToList() );
		}

		/// <summary>
		/// Stores the given list itself, so later changes the caller makes to it are seen here.
		/// </summary>
		public void SetAddCommands( BindingList<AddMaterialCommand> addCommands )
		{
			_addCommands = addCommands;
		}

		public BindingList<ChangeMaterialCommand> GetChangeMaterialCommands()
		{
			return new BindingList<ChangeMaterialCommand>( _changeCommands.ToList() );
		}

		public void SetChangeCommands( BindingList<ChangeMaterialCommand> changeCommmands )
		{
			_changeCommands = changeCommmands;
		}
		
		public List<Material> GetMaterials()
		{
			return materialsList;
		}

		/// <summary>
		/// For example, one delete, two add and no change commands give a list of three: the delete
		/// first, then both adds.
		/// </summary>
		public List<ICommand> GetMaterialCommands()
		{
			var commands = new List<ICommand>();
			var deleteCommands = _deleteCommands.ToList().Cast<ICommand>().ToList();
			var addCommands = _addCommands.ToList().Cast<ICommand>().ToList();
			var changeCommands = _changeCommands.ToList().Cast<ICommand>().ToList();
			commands.AddRange( deleteCommands );
			commands.AddRange( addCommands );
			commands.AddRange( changeCommands );
			return commands;
		}

		/// <summary>
		/// Replaces all three lists at once; a type missing from the input leaves its list empty.
		/// </summary>
		public void SetCommands( List<ICommand> commands )
		{
			_deleteCommands = commands.Where( e => e is DeleteMaterialCommand ).Cast<DeleteMaterialCommand>().ToList();
			var addCommands = commands.Where( e => e is AddMaterialCommand ).Cast<AddMaterialCommand>().ToList();
			_addCommands = new BindingList<AddMaterialCommand>( addCommands );
			var changeCommands = commands.Where( e => e is ChangeMaterialCommand ).Cast<ChangeMaterialCommand>().ToList();
			_changeCommands = new BindingList<ChangeMaterialCommand>( changeCommands );
		}
	}
}
