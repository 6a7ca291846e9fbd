using System;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using IDSUtils.General;
using Application = RevitUtils.Application;
using RevitUtils;

namespace SheetRenumber
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command, so Execute starts and ends
    /// its own.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class SheetRenumberCommand : IExternalCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SheetRenumberCommand() { }

        /// <summary>
        /// Main entry point to this add-in
        /// </summary>
        /// <param name="revit"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData revit, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            //Revit Api Wrap
            Application application = new Application(revit.Application);

            // Every rename, the temporary prefixes included, happens inside this one transaction,
            // so the whole renumbering is a single undo step.
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(application.RevitApplication.ActiveUIDocument.Document, "Sheet Renumber");
            transaction.Start();
            try
            {
                ControllerSheetRenumber controller = new ControllerSheetRenumber(application);
                controller.StartSheetRenumberUpdate();

                transaction.Commit();
            }
            catch (Exception e)
            {
                // Rolling back also removes the underscore prefixes, so sheets are not left half
                // renamed after a failure.
                transaction.RollBack(); // make sure everything rolled back correctly
                ShowErrorDialog(e);
            }

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        /// <summary>
        /// Show an ErrorDailog window whenever an exception is thrown.  Allows the user to add details to the report.
        /// </summary>
        /// <param name="e"></param>
        public static void ShowErrorDialog(Exception e)
        {
            // The add-in's own assembly version is included in the error report.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            ErrorReportDialog dialog = new ErrorReportDialog(String.Empty);
            dialog.ShowErrorReportDialog(version.ToString(), e, String.Format("An unexpected error occurred, please check to see if a new version of BIM Assist is available or notify the application developer and include information below.  You can click on \"Show Details\" to see the error message in the message box.  Use CTRL-C to copy the message and paste it into a new email to send to {0}", "support@developer.example"));
        }
    }
}
