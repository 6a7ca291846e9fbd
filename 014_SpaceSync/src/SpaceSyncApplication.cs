/*
 * Plugs SpaceSync into the host module system marked by BAModule. It supplies the ribbon button
 * that starts SpaceSyncCommand and enables or disables that button as the license is activated or
 * revoked. baMain is stored by OnStartup or ActivateLicense, and RevokeLicense reads it.
 */
using BIMAssist;
using Autodesk.Revit.UI;
using log4net;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace SpaceSync
{
    [BAModule]
    public class SpaceSyncApplication : IBAModule
    {
        private BAMain baMain;
        private ILog logger = LogManager.GetLogger(typeof(SpaceSyncApplication));
        /// <summary>
        /// Same lazy static cache as ControllerSpaceSync.AppPath: the folder of this assembly, read
        /// once.
        /// </summary>
        private static string appPath;

        public SpaceSyncApplication()
        {
        }

        public static string AppPath
        {
            get
            {
                if (SpaceSyncApplication.appPath == null)
                {
                    SpaceSyncApplication.appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                }
                return SpaceSyncApplication.appPath;
            }
        }

        public string ModuleName => "SpaceSync";

        public ButtonData GetApplicationButton()
        {
            // The button runs the class SpaceSync.SpaceSyncCommand from this assembly. Its 32 and
            // 16 pixel icons are loaded from files next to the assembly.
            PushButtonData buttonData = new PushButtonData("SpaceSync", "SpaceSync", Assembly.GetExecutingAssembly().Location, "SpaceSync.SpaceSyncCommand");
            buttonData.ToolTip = "SpaceSync";
            buttonData.LargeImage = new BitmapImage(new Uri(Path.Combine(SpaceSyncApplication.AppPath, "SpaceSync_32.png"), UriKind.Absolute));
            buttonData.Image = new BitmapImage(new Uri(Path.Combine(SpaceSyncApplication.AppPath, "SpaceSync_16.png"), UriKind.Absolute));
            return (ButtonData)buttonData;
        }

        /// <summary>
        /// A button already in the main menu is recognised by its assembly path and re-enabled. A
        /// new one is added only when none matches, so repeated activation doesn't duplicate it.
        /// </summary>
        public void ActivateLicense(UIControlledApplication application, BAMain baMain)
        {
            this.baMain = baMain;
            bool flag = false;
            // loop through the ribbon items of the main menu
            foreach (RibbonItem ribbonItem in this.baMain.MainMenu.GetItems())
            {
                // check the list to see if it already contains te button element
                if (ribbonItem.ItemType == RibbonItemType.PushButton && !(((PushButton)ribbonItem).AssemblyName != Assembly.GetExecutingAssembly().Location))
                {
                    // flag records that a match was found, which stops a second button being added
                    // below.
                    flag = true;
                    // if returns true, enable the button
                    ribbonItem.Enabled = true;
                }
            }
            // if the button did not exist in the main menu, then create the button and add it to the main menu.
            if (!flag)
            {
                PushButtonData buttonData = new PushButtonData("SpaceSync", "SpaceSync", Assembly.GetExecutingAssembly().Location, "SpaceSync.SpaceSyncCommand");
                buttonData.LargeImage = new BitmapImage(new Uri(Path.Combine(SpaceSyncApplication.AppPath, "SpaceSync_32.png"), UriKind.Absolute));
                // The small image also uses the 32 pixel file here, unlike GetApplicationButton.
                buttonData.Image = new BitmapImage(new Uri(Path.Combine(SpaceSyncApplication.AppPath, "SpaceSync_32.png"), UriKind.Absolute));
                this.baMain.MainMenu.AddItem((RibbonItemData)buttonData);
            }
        }

        /// <summary>
        /// Disables every push button from this assembly. It needs baMain to be set by OnStartup or
        /// ActivateLicense first.
        /// </summary>
        public void RevokeLicense()
        {
            foreach (RibbonItem ribbonItem in this.baMain.MainMenu.GetItems())
            {
                if (ribbonItem.ItemType == RibbonItemType.PushButton && ((PushButton)ribbonItem).AssemblyName == Assembly.GetExecutingAssembly().Location)
                    ribbonItem.Enabled = false;
            }
        }

        public bool IsLicenseRequired => true;

        public string ProductIdentifier => "SpaceSync";

        public void OnStartup(UIControlledApplication application, BAMain baMain) => this.baMain = baMain;
    }
}
