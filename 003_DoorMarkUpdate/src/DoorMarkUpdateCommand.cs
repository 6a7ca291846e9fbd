namespace DoorMarkUpdate
{
    using System;
    using System.Reflection;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using IDSUtils.General;
    using RevitUtils;

    /// <summary>
    /// Command to execute DoorMarkUpdate using Revit API.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    public class DoorMarkUpdateCommand : IExternalCommand
    {
        /// <summary>
        /// Execute the command to update DoorMark.
        /// </summary>
        /// <param name="revit">Built-In revit object data.</param>
        /// <param name="message">A message that can be set by an external application which will be displayed if a failure or cancellation is returned by the external command.</param>
        /// <param name="elements">The reference to DataModel for set highlighted elements.<see cref="Autodesk.Revit.DB.ElementSet"/></param>
        /// <returns><see cref="IExternalCommand"/></returns>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            // One transaction wraps the whole dialog session, so every mark the user commits lands
            // in a single undoable step named "DoorMarkUpdate".
            global::RevitUtils.Application modelApp = new global::RevitUtils.Application(revit.Application);
            Transaction trUpdateDoorMark = new Transaction(modelApp.RevitApplication.ActiveUIDocument.Document, "DoorMarkUpdate");
            trUpdateDoorMark.Start();
            try
            {
                ControllerDoorMarkUpdate ctlDoorMarkUpdate = new ControllerDoorMarkUpdate(modelApp);
                ctlDoorMarkUpdate.StartDoorMarkUpdate();

                // Commit runs only if StartDoorMarkUpdate returns without throwing; any exception
                // skips it and rolls everything back instead.
                trUpdateDoorMark.Commit();
            }
            catch (System.Exception ex)
            {
                // Rollback comes before the dialog so the model is already restored while the
                // error report is open.
                trUpdateDoorMark.RollBack();
                ShowErrorDialog(ex);
            }

            // Succeeded is returned even after a rollback, so Revit never shows the message
            // string; the error dialog is the only feedback.
            return Result.Succeeded;
        }

        /// <summary>
        /// Show error dialog with exception information.
        /// </summary>
        /// <param name="e">The exception.</param>
        public static void ShowErrorDialog(System.Exception e)
        {
            // The executing assembly's version goes into the error report so it identifies the
            // build that failed.
            Version buildVersion = Assembly.GetExecutingAssembly().GetName().Version;
            ErrorReportDialog errDialog = new ErrorReportDialog(string.Empty);
            errDialog.ShowErrorReportDialog(buildVersion.ToString(), e, string.Format(StringConstant.NaviageReportErrorHelp, System.Environment.NewLine));
        }
    }
}
