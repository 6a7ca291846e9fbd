/*
 * The Revit external command entry point: it runs the whole interactive matching session inside
 * one transaction on the active document. The transaction is committed if the session returns
 * normally; if anything throws, all changes are rolled back and an error report dialog is shown.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using RevitUtils;

namespace MatchInstanceParameters
{
  /// <summary>
  /// Manual mode means this command has to start and end its own transaction, which Execute does
  /// around the session.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class MatchInstanceParamaterCommand : IExternalCommand
  {
    public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
    {
      Application application = new Application(revit.Application);
      Transaction trans = new Autodesk.Revit.DB.Transaction(application.RevitApplication.ActiveUIDocument.Document, "MatchInstanceParameters");

      trans.Start();
      try
      {
        InstanceParameterProcessor.StartMatchInstanceParameters(application);
        trans.Commit();
      }
      catch (Exception ex)
      {
        trans.RollBack();
        ShowErrorDialog(ex);
      }
      
      // Succeeded is returned even after a rollback, so the error dialog is the only report of a
      // failure.
      return Result.Succeeded;
    }

    public static void ShowErrorDialog(Exception exception)
    {
      // The executing assembly's version is passed to the error report with the exception and a
      // contact message.
      var versionNumber = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
      IDSUtils.General.ErrorReportDialog errorReportDialog = new IDSUtils.General.ErrorReportDialog(String.Empty);
      errorReportDialog.ShowErrorReportDialog(versionNumber.ToString(), exception, string.Format("Please contact your Revit administrator with the{0}Assemblies Utilities Standards Version Number", System.Environment.NewLine));
    }
  }
}
