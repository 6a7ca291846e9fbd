/*
 * Entry point that runs the whole cleaning flow, dialogs included, inside one manual transaction
 * on the active document. A normal return commits whatever was deleted. Any exception rolls all of
 * it back and shows an error report carrying the assembly version.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using IDSUtils.General;
using log4net;
using RevitUtils;
using Application = RevitUtils.Application;

namespace ProjectCleaner
{
   [Transaction(TransactionMode.Manual)]
   public class ProjectCleanerCommand : IExternalCommand
   {
      private static string appPath;

      public static string AppPath
      {
         get { return appPath ?? (appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)); }
      }

      public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
      {
         Application app = new Application(revit.Application);

         Transaction transaction = new Transaction(app.RevitApplication.ActiveUIDocument.Document, @"Project Cleaner");
         transaction.Start();
         try
         {
            ProjectCleanerProcessor.CleanProject(app);
            transaction.Commit();
         }

         catch (Exception e)
         {
            transaction.RollBack();
            ShowErrorDialog(e);
         }

         // Succeeded is returned after a rollback too, so the failure reaches the user only
         // through the error dialog.
         return Result.Succeeded;
      }

      public static void ShowErrorDialog(Exception e)
      {
         Version v = Assembly.GetExecutingAssembly().GetName().Version;

         ErrorReportDialog d = new ErrorReportDialog(string.Empty);
         d.ShowErrorReportDialog(v.ToString(), e,
                                 string.Format(@"An unhandled exception was reported by {0}.", @"Project Cleaner"));
      }
   }
}
