/*
 * Extends ICommand with the settings of a parameter: name, type, instance flag, value, formula and
 * group. UnitType and Definition carry Browsable(false), so property grids hide them.
 */
using Autodesk.Revit.DB;
using System.ComponentModel;

namespace FamilyProcessor.Commands
{

	public interface IAddCommand : ICommand
	{
		string ParameterName { get; set; }

		ParameterType ParameterType { get; set; }

		bool Instance { get; set; }

		string Value { get; set; }

		string Formula { get; set; }

		BuiltInParameterGroup Group { get; set; }

		[Browsable( false )]
		UnitType UnitType { get; set; }

		[Browsable(false)]
		Definition Definition { get; set; }

		bool IsSharedParameter();

		ExternalDefinition GetSharedParameter();
	}
}
