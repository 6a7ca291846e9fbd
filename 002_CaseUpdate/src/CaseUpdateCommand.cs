/*
 * Runs when the ribbon button is pressed. It opens one transaction on the active document, shows
 * the Case Update form modally, and commits whatever the form changed once it closes. If anything
 * throws, it rolls the transaction back and shows the error report dialog. Revit is told Succeeded
 * in both cases.
 */
namespace CaseUpdate
{
    using System;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System.Reflection;
    using IDSUtils.General;

    /// <summary>
    /// In manual mode Revit opens no transaction for the command, so Execute starts its own
    /// transaction around the whole form session.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CaseUpdateCommand : IExternalCommand
    {
        /// <summary>Implements the revit execution</summary>
        /// <param name="revit">An ExternalCommandData value to process.</param>
        /// <param name="message">An string value to process.</param>
        /// <param name="elements">An ElementSet value to process.</param>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            RevitUtils.Application revitApp = new RevitUtils.Application(revit.Application);
           
            Transaction tx =
                        new Transaction(revitApp.RevitApplication.ActiveUIDocument.Document, "Case Update");
            tx.Start();

            try
            {
                FormCaseUpdate frmCaseUpdate = new FormCaseUpdate(revitApp);
                frmCaseUpdate.ShowDialog();
                tx.Commit();
              
            }
            catch (Exception e)
            {
                tx.RollBack();
                ShowErrorDialog(e);
            }

            return Result.Succeeded;

        }

        /// <summary>
        /// Also called from CaseProcessor when building the row list fails.
        /// </summary>
        public static void ShowErrorDialog(Exception e)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            IDSUtils.General.ErrorReportDialog dialog = new IDSUtils.General.ErrorReportDialog(string.Empty);
            dialog.ShowErrorReportDialog(version.ToString(), e, string.Format("{0}", "CaseUpdateApplication.ReportError(e)"));
           
        }
    }
}
