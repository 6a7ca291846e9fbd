/*
 * Revit entry point for the SpaceSync button. It wraps the whole controller run, dialogs included,
 * in one transaction on the active document.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitUtils;
using System;
using System.Reflection;
using IDSUtils.General;
using Application = RevitUtils.Application;

namespace SpaceSync
{
    /// <summary>
    /// Manual mode lets the command open its own transaction below.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SpaceSyncCommand : IExternalCommand
    {
        public Result Execute(
          ExternalCommandData revit,
          ref string message,
          ElementSet elements)
        {
            Application application = new Application(revit.Application);
            // Every change the controller and its dialogs make falls inside this transaction.
            Transaction transaction = new Transaction(application.RevitApplication.ActiveUIDocument.Document, "SpaceSyncTransaction");
            transaction.Start();
            try
            {
                new ControllerSpaceSync(application).StartSpaceSync();
                // Commits only if StartSpaceSync returns normally. Any exception rolls back all
                // changes and shows the error report instead.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.RollBack();
                SpaceSyncCommand.ShowErrorDialog(ex);
            }
            // Succeeded is returned even after a rollback, so Revit itself shows no failure.
            return Result.Succeeded;
        }

        public static void ShowErrorDialog(Exception ex)
        {
            // The assembly version is passed to the error report together with the exception.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            new ErrorReportDialog(string.Empty)
                .ShowErrorReportDialog(version.ToString(), ex, string.Format(Resources.ERROR_MSG, Resources.CONTACT_PERSON));
        }
    }
}
