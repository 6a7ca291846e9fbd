/*
 * Implements the Revit external command that runs a find-and-replace over element text, plus the
 * add-in module that puts its launch button on the host menu. Execute opens a manual transaction,
 * shows the options dialog, and on OK passes the chosen find, replace and match settings, with the
 * dialog's result list, to ModelTextReplace. The static helpers let other code run a search, apply
 * one result or show the error report without going through Execute.
 * ControllerTextReplaceApplication keeps the BAMain it is handed and uses its main menu to enable,
 * disable or add the push button that launches ControllerTextReplace by its full type name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BIMAssist;
using RevitUtils;
using IDSUtils.General;
using log4net;
using System.Windows.Forms;

namespace RevitTextReplace
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for this command, so Execute must start and end
    /// its own before the model is changed.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    public class ControllerTextReplace : IExternalCommand
    {
        /// <summary>
        /// Created afresh on each Execute run and used twice: to report whether a selection exists
        /// when building the dialog, and again for the replace step.
        /// </summary>
        private ModelTextReplace mtr;

        private FormTextReplaceOptions rtro;

        /// <summary>
        /// All work happens inside one transaction. It is committed after OK and also after any
        /// other dialog close, and rolled back only when an exception escapes, after which the
        /// version-stamped error report is shown.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            RevitUtils.Application application = new RevitUtils.Application(revit.Application);
            // All changes to the Revit model must be in a Transaction
            Transaction transaction = new Transaction(application.RevitApplication.ActiveUIDocument.Document, "temporary");
            transaction.Start();
            // Start error catching
            try
            {
                mtr = new ModelTextReplace(application);
                rtro = new FormTextReplaceOptions(new RevitUtils.Application(revit.Application), mtr.SelectionExists());
                // ShowDialog blocks until the form closes, so its DialogResult and option
                // properties are read only afterwards.
                rtro.ShowDialog();

                // Any result other than OK skips the replace, but the transaction is still
                // committed below with nothing changed.
                if (rtro.DialogResult == DialogResult.OK)
                {
                    mtr.ReplaceText(rtro.FindText, rtro.ReplaceText, rtro.MatchCase, rtro.MatchWholeWord, rtro.UseRegEx, rtro.Results);
                }
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.RollBack();

                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                ErrorReportDialog ledErrorDialog = new ErrorReportDialog(string.Empty);
                ledErrorDialog.ShowErrorReportDialog(version.ToString(), ex, string.Format("The {0} plugin for Revit experienced an unexpected error.", "Bulk Data Update"));
            }

            // Return success or failure code as needed by Revit
            return Result.Succeeded;
        }

        /// <summary>
        /// A search entry point that takes every option straight from the form, including the
        /// selection and in-view scopes, and returns whatever ModelTextReplace.FindElements finds.
        /// </summary>
        public static List<FindTextResult> FindText(RevitUtils.Application application, FormTextReplaceOptions rtro)
        {
            // Create new ModelTextReplace object and pass it the application.
            ModelTextReplace mtr = new ModelTextReplace(application);
            return ModelTextReplace.FindElements(application, rtro.FindText, rtro.MatchCase, rtro.MatchWholeWord, rtro.UseRegEx, rtro.UseSelection, rtro.InView);
        }

        /// <summary>
        /// Applies one result. Its Id is wrapped in a RevitUtils.ElementId to look the element up
        /// in the active document. UseLocalText is forced true on the caller's own result object
        /// before ReplaceTextOnElement runs with empty find and replace strings and all three
        /// matching flags false.
        /// </summary>
        public static void ReplaceResultText(RevitUtils.Application application, FindTextResult result)
        {
            // Create new ModelTextReplace object and pass it the application.
            ModelTextReplace mtr = new ModelTextReplace(application);
            RevitUtils.ElementId elementId = new RevitUtils.ElementId();
            elementId.Value = result.Id;
            RevitUtils.Element element = application.ActiveDocument.get_Element(elementId);
            result.UseLocalText = true;
            mtr.ReplaceTextOnElement(result, element, string.Empty, string.Empty, false, false, false);
        }

        /// <summary>
        /// Shows the same version-stamped report as Execute's catch block, but rolls nothing back.
        /// </summary>
        public static void ReportError(Exception e2)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            ErrorReportDialog errorDialog = new ErrorReportDialog(string.Empty);
            errorDialog.ShowErrorReportDialog(version.ToString(), e2, string.Format("The {0} plugin for Revit experienced an unexpected error.", "Bulk Data Update"));
        }
    }


    [BAModule]
    public class ControllerTextReplaceApplication : IBAModule
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ControllerTextReplaceApplication));

        private BAMain baMain;

        /// <summary>
        /// Filled on the first AppPath read and then reused; being static, it is shared by every
        /// module instance.
        /// </summary>
        private static string appPath;

        #region IBAModule Members
        /// <summary>
        /// Disables rather than removes each push button on the BAMain menu whose assembly path is
        /// this add-in's. baMain must already have been set by OnStartup or ActivateLicense.
        /// </summary>
        public void RevokeLicense()
        {
            foreach (RibbonItem ribbonItem in baMain.MainMenu.GetItems())
            {
                if (ribbonItem.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)ribbonItem).AssemblyName == Assembly.GetExecutingAssembly().Location)
                    {
                        ribbonItem.Enabled = false;
                    }
                }
            }

        }

        /// <summary>
        /// Buttons are matched by assembly path, not by name. Matching ones are re-enabled, and a
        /// new button is added only when none matched, so repeated activation does not add
        /// duplicates.
        /// </summary>
        public void ActivateLicense(UIControlledApplication application, BIMAssist.BAMain baMain)
        {
            this.baMain = baMain;
            bool isPluginButtonRegistered = false;

            foreach (RibbonItem ribbonItem in baMain.MainMenu.GetItems())
            {
                if (ribbonItem.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)ribbonItem).AssemblyName == Assembly.GetExecutingAssembly().Location)
                    {
                        isPluginButtonRegistered = true;
                        ribbonItem.Enabled = true;
                    }
                }
            }

            if (isPluginButtonRegistered == false)
            {
                // Register the Button
                PushButtonData pushButtonData = new PushButtonData("Bulk Parameter Update", "Bulk Parameter Update",
                    Assembly.GetExecutingAssembly().Location, "RevitTextReplace.ControllerTextReplace");
                pushButtonData.ToolTip = "Bulk Parameter Update";
                pushButtonData.LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, @"Icons\\BulkDataUpdateIcon.ico"), UriKind.Absolute));
                pushButtonData.Image = new BitmapImage(new Uri(Path.Combine(AppPath, @"Icons\\BulkDataUpdateIcon.ico"), UriKind.Absolute));

                // Add the button to the main menu
                baMain.MainMenu.AddItem(pushButtonData);
            }
        }

        public bool IsLicenseRequired
        {
            get
            {
                return true;
            }
        }

        public string ProductIdentifier
        {
            get
            {
                return "DCP-1";
            }
        }

        public void OnStartup( UIControlledApplication application, BIMAssist.BAMain baMain)
        {
            this.baMain = baMain;
        }

        /// <summary>
        /// The directory holding this assembly's file, which the icon paths are built from.
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (appPath == null)
                {
                    // Find the folder the add-in is in, the .addon file and other files needed will be in here.
                    appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }

                return appPath;
            }
        }

        public string ModuleName
        {
            get
            {
                return "Bulk Parameter Update";
            }
        }

        /// <summary>
        /// Builds the same button as ActivateLicense, except that the small image comes from
        /// BulkDataUpdateIcon24.ico. The button is returned without being added to any menu.
        /// </summary>
        public ButtonData GetApplicationButton()
        {
            PushButtonData pushButtonData = new PushButtonData("Bulk Parameter Update", "Bulk Parameter Update",
                Assembly.GetExecutingAssembly().Location, "RevitTextReplace.ControllerTextReplace");
            pushButtonData.ToolTip = "Bulk Parameter Update";
            pushButtonData.LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, @"Icons\\BulkDataUpdateIcon.ico"), UriKind.Absolute));
            pushButtonData.Image = new BitmapImage(new Uri(Path.Combine(AppPath, @"Icons\\BulkDataUpdateIcon24.ico"), UriKind.Absolute));

            return pushButtonData;
        }

        #endregion
    }
}
