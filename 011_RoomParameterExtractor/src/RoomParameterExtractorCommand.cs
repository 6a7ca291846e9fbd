/*
 * Entry point that Revit runs when the extractor's ribbon button is clicked. It opens one
 * transaction on the active document, lets RoomParameterProcessor do the work, then commits. Any
 * exception rolls back every change made in that run and is shown in an error report dialog.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using IDSUtils.General;
using System;
using System.IO;
using System.Reflection;

namespace RoomParameterExtractor
{
    [Transaction(TransactionMode.Manual)]
    public class RoomParameterExtractorCommand : IExternalCommand
    {
        public RoomParameterExtractorCommand()
        {
        }

        /// <summary>
        ///     The absolute path to the add-in from the Revit DLL
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (applicationPath == null)
                {
                    applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }

                return applicationPath;
            }
        }
        private static String applicationPath;

        public Result Execute(ExternalCommandData revit, ref String message, ElementSet elements)
        {
            RevitUtils.Application app = new RevitUtils.Application(revit.Application);
            // With TransactionMode.Manual on the class, Revit opens no transaction for the
            // command, so this one must be started before the processor modifies the document.
            Transaction transaction = new Transaction(app.RevitApplication.ActiveUIDocument.Document, "Room Parameter Extractor");
            transaction.Start();
            try
            {
                RoomParameterProcessor.StartRoomParameterExtractor(app);
                transaction.Commit();
            }
            catch (Exception exception)
            {
                transaction.RollBack();
                ShowErrorDialog(exception);
            }
            // Result.Succeeded is returned on both paths, so failures reach the user only through
            // the dialog.
            return Result.Succeeded;
        }

        public static void ShowErrorDialog(Exception e)
        {
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
            new ErrorReportDialog(String.Empty).ShowErrorReportDialog(version.ToString(), e, String.Format("An unexpected error occurred. Please contact {0} for assistance.", "support@addin-vendor.example"));
        }
    }
}
