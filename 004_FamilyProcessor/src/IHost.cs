/*
 * Lets a view drive its host: swap the left or right pane, jump to the main or log view, and mark
 * a toolbar button active or inactive.
 */
using Autodesk.Revit.DB;
using System.Windows;
using Form = System.Windows.Forms.Form;
using Path = System.String;

namespace FamilyProcessor
{
	public interface IHost
	{
		void SwitchRightView(View rightView);
		void SwitchLeftView(View leftView);
		void GoToMainView();
		void GoToLogView();
		View RightView { get; }
		View LeftView { get; }
		void SetActiveButton(System.Windows.Forms.Button omniClassButton);
		void DeactivateButton(System.Windows.Forms.Button buttonToDeactivate);
	}
}
