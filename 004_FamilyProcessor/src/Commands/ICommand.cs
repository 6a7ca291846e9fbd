/*
 * A unit of work run against a Revit Document, with text descriptions.
 */
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
	public interface ICommand
	{
		void Execute(Document document);

		string GetDescription();

		string CommandDescription { get; }

		string Test { get; set; }
	}
}
