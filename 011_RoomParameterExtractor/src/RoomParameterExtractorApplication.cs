/*
 * Registers the extractor as a licensed module with the host passed in as BAMain, supplying its
 * name, product identifier and ribbon button. The button runs RoomParameterExtractorCommand, which
 * is found by class name in this assembly, with icons read from a Resources folder beside the
 * assembly. ActivateLicense enables this assembly's existing buttons on the host's main menu, or
 * adds one if none exists, and RevokeLicense disables them. Both act on the BAMain stored by
 * OnStartup or ActivateLicense, so one of those must run first.
 */
using System;
using System.IO;
using Autodesk.Revit.UI;
using System.Windows.Media.Imaging;
using System.Reflection;
using BIMAssist;
using IDSUtils.General;
using log4net;

namespace RoomParameterExtractor
{
    [BAModule]
    public class RoomParameterExtractorApplication : IBAModule
    {
        private BAMain baMain;
        private static String applicationPath;
        ILog log = LogManager.GetLogger(typeof(RoomParameterExtractorApplication));
        public RoomParameterExtractorApplication()
        {
        }

        /// <summary>
        ///     The absolute path to the add-in from the Revit DLL
        /// </summary>
        public static string AppPath
        {
            // Resolves the directory of the executing assembly on first use and caches it in the
            // static field for all later calls.
            get
            {
                if (applicationPath == null)
                {
                    applicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }

                return applicationPath;
            }
        }

        public string ModuleName
        {
            get
            {
                return "Room Parameter Extractor";
            }
        }

        public ButtonData GetApplicationButton()
        {
            // The last argument names the command class by its full name as text, so renaming or
            // moving RoomParameterExtractorCommand breaks the button unless this string changes
            // too.
            PushButtonData roomParameterExtractor = new PushButtonData("Room Parameter Extractor",
                "Room Parameter Extractor",
                Assembly.GetExecutingAssembly().Location,
                "RoomParameterExtractor.RoomParameterExtractorCommand");
            roomParameterExtractor.ToolTip = "Room Parameter Extractor";
            roomParameterExtractor.LargeImage = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, @"Resources\LargeIcon.png"), UriKind.Absolute));
            roomParameterExtractor.Image = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, @"Resources\SmallIcon.png"), UriKind.Absolute));
            return roomParameterExtractor;
        }

        /// <summary>
        /// Shows the shared error report dialog with this assembly's version, the exception and a
        /// contact message.
        /// </summary>
        public static void ReportError(Exception e)
        {
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
            new ErrorReportDialog(String.Empty).
                ShowErrorReportDialog(version.ToString(), e, String.Format("An unexpected error occurred. Please contact {0} for assistance.",
                "support@addin-vendor.example"));
        }

        public void ActivateLicense(UIControlledApplication application, BAMain baMain)
        {
            this.baMain = baMain;
            bool addOnExists = false;
            // A button belongs to this module when its AssemblyName equals this assembly's file
            // location; each such button is re-enabled, so repeated activation adds no duplicates.
            foreach (RibbonItem item in this.baMain.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)item).AssemblyName == (Assembly.GetExecutingAssembly().Location))
                    {
                        addOnExists = true;
                        item.Enabled = true;
                    }
                }
            }
            // A new button is built and added only when the scan found no matching one.
            if (!addOnExists)
            {
                PushButtonData roomParameterExtractor = new PushButtonData("Room Parameter Extractor",
                    "Room Parameter Extractor",
                    Assembly.GetExecutingAssembly().Location,
                    "RoomParameterExtractor.RoomParameterExtractorCommand");
                roomParameterExtractor.LargeImage = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, @"Resources\LargeIcon.png"), UriKind.Absolute));
                roomParameterExtractor.Image = new BitmapImage(new Uri(System.IO.Path.Combine(AppPath, @"Resources\SmallIcon.png"), UriKind.Absolute));
                this.baMain.MainMenu.AddItem(roomParameterExtractor);
            }
        }

        public void RevokeLicense()
        {
            // Uses the same location match as ActivateLicense; buttons are disabled rather than
            // removed, so a later activation can enable them again.
            foreach (RibbonItem item in this.baMain.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)item).AssemblyName == (Assembly.GetExecutingAssembly().Location))
                    {
                        item.Enabled = false;
                    }
                }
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
                return "BIMAssistRoomParameterExtractor";
            }
        }

        public void OnStartup(UIControlledApplication application, BAMain baMain)
        {
            this.baMain = baMain;
        }

    }
}
