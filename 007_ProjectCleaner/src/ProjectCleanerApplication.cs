using System;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using BIMAssist;
using IDSUtils.General;
using log4net;

namespace ProjectCleaner
{
   /// <summary>
   /// A module hosted by BAMain. Its button is added or re-enabled when the licence is activated,
   /// and disabled when it is revoked.
   /// </summary>
   [BAModule]
   public class ProjectCleanerApplication : IBAModule
   {
      private static string appPath;

      private BAMain _mainApp;

      private ILog log = LogManager.GetLogger(typeof (ProjectCleanerApplication));

      /// <summary>
      /// The path is cached on first use. The button images are expected beside the assembly.
      /// </summary>
      public static string AppPath
      {
         get { return appPath ?? (appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)); }
      }

      public string ModuleName
      {
         get { return @"Project Cleaner"; }
      }

      /// <summary>
      /// Main method for obtaining the single button for this module
      /// </summary>
      public ButtonData GetApplicationButton()
      {
         // The command class name must match ProjectCleanerCommand's full name, because the host
         // loads it from this DLL by that name.
         PushButtonData button = new PushButtonData(ModuleName, // internal button name
                                                    @"Project Cleaner", // visible button text
                                                    Assembly.GetExecutingAssembly().Location, // DLL where the command can be found
                                                    @"ProjectCleaner.ProjectCleanerCommand"); // the full class name of the command referenced in the DLL

         button.ToolTip = ModuleName;
         button.LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, @"ProjectCleaner_32x32.png"),
                                                     UriKind.Absolute));
         button.Image = new BitmapImage(new Uri(Path.Combine(AppPath, @"ProjectCleaner_16x16.png"), UriKind.Absolute));

         return button;
      }

      /// <summary>
      /// Will display an error report dialog to the user
      /// </summary>
      public static void ReportError(Exception e)
      {
         Version v = Assembly.GetExecutingAssembly().GetName().Version;

         ErrorReportDialog d = new ErrorReportDialog(string.Empty);
         d.ShowErrorReportDialog(v.ToString(), e,
                                 string.Format(@"An unhandled exception was reported by {0}.", @"Project Cleaner"));
      }

      /// <summary>
      /// Performs startup tasks for the model after the user is licensed to use it
      /// </summary>
      public void ActivateLicense(UIControlledApplication application, BAMain baMain)
      {
         _mainApp = baMain;

         // Buttons are identified by the assembly path they load from. Reactivating after a
         // revocation therefore re-enables the existing button instead of adding a duplicate.
         bool menuItemFound = false;

         // search for an existing menu item, and might just turn it back on
         foreach (RibbonItem item in _mainApp.MainMenu.GetItems())
         {
            if (item.ItemType == RibbonItemType.PushButton &&
                ((PushButton) item).AssemblyName == Assembly.GetExecutingAssembly().Location)
            {
               menuItemFound = true;
               item.Enabled = true;
            }
         }

         if (!menuItemFound)
         {
            PushButtonData pushButtonData = new PushButtonData(ModuleName, // internal button name
                                                               @"Project Cleaner", // visible button text
                                                               Assembly.GetExecutingAssembly().Location,
                                                                   // DLL where the command can be found
                                                               @"ProjectCleaner.ProjectCleanerCommand");
                                                                   // the full class name of the command referenced in the DLL
            pushButtonData.LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, @"ProjectCleaner_32x32.png"),
                                                                UriKind.Absolute));
            pushButtonData.Image = new BitmapImage(new Uri(Path.Combine(AppPath, @"ProjectCleaner_16x16.png"),
                                                           UriKind.Absolute));

            _mainApp.MainMenu.AddItem(pushButtonData);
         }
      }

      /// <summary>
      /// Performs shutdown tasks when the user's license expires
      /// </summary>
      public void RevokeLicense()
      {
         // This only disables the button, so it stays on the menu where ActivateLicense can find
         // and re-enable it. It relies on _mainApp having been set by OnStartup or
         // ActivateLicense.
         foreach (RibbonItem item in _mainApp.MainMenu.GetItems())
         {
            if (item.ItemType == RibbonItemType.PushButton &&
                ((PushButton) item).AssemblyName == Assembly.GetExecutingAssembly().Location)
            {
               item.Enabled = false;
            }
         }
      }

      public bool IsLicenseRequired
      {
         get { return true; }
      }

      public string ProductIdentifier
      {
         get { return "ProjectCleaner"; }
      }

      public void OnStartup(UIControlledApplication application, BAMain baMain)
      {
         // The host is stored here so RevokeLicense has the menu even if ActivateLicense has not
         // run in this session.
         _mainApp = baMain;
      }
   }
}
