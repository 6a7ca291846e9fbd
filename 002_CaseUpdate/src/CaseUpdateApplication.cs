/*
 * Registers Case Update as a licensed module of the BIMAssist host and manages its ribbon button.
 * GetApplicationButton builds the button definition, which points at CaseUpdate.CaseUpdateCommand
 * in this assembly. OnStartup and ActivateLicense store the host's BAMain, which RevokeLicense
 * needs. ActivateLicense and RevokeLicense find the button by comparing its assembly path with
 * this assembly's location.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using BIMAssist;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Forms;
using log4net;

namespace CaseUpdate
{
    [BAModuleAttribute]
    public class CaseUpdateApplication : IBAModule
    {
        BIMAssist.BAMain _baMain;
        ILog log = LogManager.GetLogger(typeof(CaseUpdateApplication));

        /// <summary>
        /// Serves as the button's internal name, its visible text and its tooltip.
        /// </summary>
        public string ModuleName
        {
            get
            {
                return "Case Update";
            }

        }

        public ButtonData GetApplicationButton()
        {
            // The class name string must match the full name of CaseUpdateCommand, or Revit cannot
            // load the command when the button is pressed.
            PushButtonData button = new PushButtonData(ModuleName, ModuleName, System.Reflection.Assembly.GetExecutingAssembly().Location, "CaseUpdate.CaseUpdateCommand");
            button.ToolTip = ModuleName;
            button.LargeImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "CaseUpdate.ico"), UriKind.Absolute));
            button.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "CaseUpdate.ico"), UriKind.Absolute));

            return button;
        }

        /// <summary>
        /// The directory of this assembly, computed on first use and cached in appPath. The button
        /// icon CaseUpdate.ico is loaded from this directory.
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (appPath == null)
                {
                    appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }

                return appPath;
            }
        }

        private static string appPath;

        private void Initialize(Autodesk.Revit.UI.UIControlledApplication application)
        {}

        /// <summary>
        /// Shows the shared error report dialog with this assembly's version and the module title.
        /// </summary>
        public static void ReportError(Exception e)
        {
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            IDSUtils.General.ErrorReportDialog dialog = new IDSUtils.General.ErrorReportDialog(string.Empty);
            dialog.ShowErrorReportDialog(version.ToString(), e, "Case Update");
        }

        #region IBAModule Members

        public void ActivateLicense(Autodesk.Revit.UI.UIControlledApplication application, BIMAssist.BAMain baMain)
        {
            this._baMain = baMain;
            bool found = false;
            // Enables each push button whose assembly path equals this assembly's location. The
            // ItemType check comes first, so the cast to PushButton only runs on push buttons.
            foreach (RibbonItem item in this._baMain.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton && ((PushButton)item).AssemblyName == System.Reflection.Assembly.GetExecutingAssembly().Location)
                {
                    found = true;
                    item.Enabled = true;
                }
            }

            // No matching button exists in the main menu, so a new one is added for this module.
            if (!found)
            {
                PushButtonData buttonData = new PushButtonData(ModuleName, ModuleName, System.Reflection.Assembly.GetExecutingAssembly().Location, "CaseUpdate.CaseUpdateCommand");
                this._baMain.MainMenu.AddItem(buttonData);
                buttonData.LargeImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "CaseUpdate.ico"), UriKind.Absolute));
                buttonData.Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "CaseUpdate.ico"), UriKind.Absolute));
            }
        }

        /// <summary>
        /// Disables the matching buttons without removing them. _baMain must already be set by
        /// OnStartup or ActivateLicense, or this throws a NullReferenceException.
        /// </summary>
        public void RevokeLicense()
        {
            foreach (RibbonItem item in this._baMain.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton && ((PushButton)item).AssemblyName == System.Reflection.Assembly.GetExecutingAssembly().Location)
                {
                    item.Enabled = false;
                }
            }
        }

        public Boolean IsLicenseRequired
        {
            get { return true; }
        }

        public string ProductIdentifier
        {
            get { return "CASEUPDATE"; }
        }
        /// <summary>
        /// Keeps the host object for the license methods; Initialize has an empty body.
        /// </summary>
        public void OnStartup(Autodesk.Revit.UI.UIControlledApplication application, BIMAssist.BAMain baMain)
        {
            this._baMain = baMain;
            this.Initialize(application);
        }
        #endregion

    }
}
