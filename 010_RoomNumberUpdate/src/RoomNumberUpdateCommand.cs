/*
 * Runs in manual transaction mode: it opens one transaction on the active document, lets
 * ControllerRoomNumberUpdate do the renumbering, and commits. Any exception rolls back every
 * change made during the run and is reported through an error report dialog.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using IDSUtils.General;
using RevitUtils;

namespace RoomNumberUpdate
{
  [TransactionAttribute(TransactionMode.Manual)]
  public class RoomNumberUpdateCommand : IExternalCommand
  {
    public RoomNumberUpdateCommand() { }

    public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
    {
      Application application = new Application(revit.Application);

      Transaction transaction = new Transaction(application.RevitApplication.ActiveUIDocument.Document, "RoomRenumber");
      transaction.Start();

      try
      {
        // Initialize our utility
        ControllerRoomNumberUpdate controllerRoomNumberUpdate = new ControllerRoomNumberUpdate(application);

        // Start the main room update portion of the program
        controllerRoomNumberUpdate.StartRoomNumberUpdate();

        // Commit is reached only when the controller returns without throwing.
        transaction.Commit();
      }
      catch (Exception ex)
      {
        transaction.RollBack();

        ShowErrorDialog(ex);
      }

      // Returns Succeeded even after a rollback, so the host shows no failure of its own; the
      // error dialog is the only report.
      return Result.Succeeded;
    }

    public static void ShowErrorDialog(Exception ex)
    {
      Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
      ErrorReportDialog errorReportDialog = new ErrorReportDialog(string.Empty);
      // The dialog receives the assembly version and the exception, together with a fixed message
      // text.
      errorReportDialog.ShowErrorReportDialog(version.ToString(), ex, string.Format("Version: {0}\n" +
        "Upgrade your Autodesk Revit software to the latest service pack.", "19"));
    }
  }
}
