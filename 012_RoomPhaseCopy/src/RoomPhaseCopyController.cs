/*
 * Adds a Room Phase Copy button to the BAMain host menu and runs the command behind it. The host
 * passes its BAMain to OnStartup or ActivateLicense, and both store it in _bam. ActivateLicense
 * and RevokeLicense then enable or disable the module's push buttons in _bam.MainMenu, matching
 * them by assembly path. Execute opens one transaction and shows WindowRoomPhaseCopy. For each
 * selected level it hands the chosen phases and options to RoomProcessor, and it commits only when
 * no room or space copy threw on any level.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BIMAssist;
using IDSUtils.General;
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RoomPhaseCopy
{
    /// <summary>
    /// Manual transaction mode lets Execute start, commit and roll back its own Transaction instead
    /// of Revit opening one around the command.
    /// </summary>
    [Transaction(TransactionMode.Manual),
        BAModule]
    public class RoomPhaseCopyController : IBAModule, IExternalCommand
    {
        /// <summary>
        /// Set by OnStartup or ActivateLicense; RevokeLicense reads _bam.MainMenu without a null
        /// check, so one of those two must have run first.
        /// </summary>
        BAMain _bam;
        readonly ILog logger = LogManager.GetLogger(typeof(RoomPhaseCopyController));
        /// <summary>
        /// Directory of the loaded add-in assembly, worked out on the first read and cached in
        /// _assemblyDirectory; the button icons are loaded from files in this folder.
        /// </summary>
        public static string AppPath
        {
            get
            {
                if (_assemblyDirectory == null)
                {
                    var location = Assembly.GetExecutingAssembly().Location;
                    _assemblyDirectory = Path.GetDirectoryName(location);
                }
                return _assemblyDirectory;
            }
        }
        static string _assemblyDirectory;
        public bool IsLicenseRequired
        {
            get
            {
                return true;
            }
        }

        public string ModuleName
        {
            get
            {
                return "Room Phase Copy";
            }
        }

        public string ProductIdentifier
        {
            get
            {
                return "org.IDS.RoomPhaseCopy";
            }
        }

        /// <summary>
        /// Enables each push button in the host menu whose AssemblyName equals this assembly's
        /// path, so a button already there for this module is reused rather than duplicated. Only
        /// when no button matches is a new one added.
        /// </summary>
        public void ActivateLicense(Autodesk.Revit.UI.UIControlledApplication application, BAMain baMain)
        {
            _bam = baMain;
            bool licensed_button = false;
            foreach (Autodesk.Revit.UI.RibbonItem item in _bam.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)item).AssemblyName != System.Reflection.Assembly.GetExecutingAssembly().Location)
                    {
                        continue;
                    }
                    licensed_button = true;
                    item.Enabled = true;
                }
            }
            if (!licensed_button)
            {
                // The last argument must be the full name of this class, because that is where
                // Revit looks for Execute when the button is clicked.
                PushButtonData pushButtonData = new PushButtonData("Room Phase Copy", "Room Phase Copy", Assembly.GetExecutingAssembly().Location, "RoomPhaseCopy.RoomPhaseCopyController")
                {
                    ToolTip = "Room Phase Copy",
                    LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, "RoomPhaseCopy.128.png"), UriKind.Absolute)),
                    Image = new BitmapImage(new Uri(Path.Combine(AppPath, "RoomPhaseCopy.128.png"), UriKind.Absolute))
                };
                _bam.MainMenu.AddItem(pushButtonData);
            }
        }

        /// <summary>
        /// Builds the same button data as ActivateLicense, with the 16-pixel icon as the small
        /// image, and returns it without adding it to any menu.
        /// </summary>
        public Autodesk.Revit.UI.ButtonData GetApplicationButton()
        {
            PushButtonData pushButtonData = new PushButtonData("Room Phase Copy", "Room Phase Copy", Assembly.GetExecutingAssembly().Location, "RoomPhaseCopy.RoomPhaseCopyController")
            {
                ToolTip = "Room Phase Copy",
                LargeImage = new BitmapImage(new Uri(Path.Combine(AppPath, "RoomPhaseCopy.128.png"), UriKind.Absolute)),
                Image = new BitmapImage(new Uri(Path.Combine(AppPath, "RoomPhaseCopy.16.png"), UriKind.Absolute)),
            };
            return pushButtonData;
        }

        public void OnStartup(Autodesk.Revit.UI.UIControlledApplication application, BAMain baMain)
        {

            this._bam = baMain;

        }

        /// <summary>
        /// Disables, without removing, the push buttons picked by the same assembly-path test that
        /// ActivateLicense uses.
        /// </summary>
        public void RevokeLicense()
        {
            foreach (Autodesk.Revit.UI.RibbonItem item in _bam.MainMenu.GetItems())
            {
                if (item.ItemType == RibbonItemType.PushButton)
                {
                    if (((PushButton)item).AssemblyName != System.Reflection.Assembly.GetExecutingAssembly().Location)
                    {
                        continue;
                    }
                    item.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The transaction starts before the dialog, so every element created across all selected
        /// levels is committed or rolled back as one change.
        /// </summary>
        public Result Execute(ExternalCommandData revit, ref string message, ElementSet elements)
        {
            Autodesk.Revit.UI.Result result;
            RevitUtils.Application application = new RevitUtils.Application(revit.Application);
            Autodesk.Revit.DB.Transaction transaction = new Autodesk.Revit.DB.Transaction(application.RevitApplication.ActiveUIDocument.Document, "Copy Rooms");
            transaction.Start();
            try
            {


                bool spaceError = false;
                bool roomError = false;
                Exception roomException = null;
                Exception spaceException = null;
                WindowRoomPhaseCopy window = new WindowRoomPhaseCopy(application);
                bool? dialogResult = window.ShowDialog();
                // flag is true only when ShowDialog returned true. For null, GetValueOrDefault
                // gives false, so flag is false; false also gives false; true yields HasValue,
                // which is true.
                bool flag = dialogResult.GetValueOrDefault() == true ? dialogResult.HasValue : false;
                if (flag)
                {
                    // Room and space copies have separate try blocks, so a failure on one level
                    // does not stop the other levels from being processed; only the last exception
                    // of each kind is kept for the log.
                    foreach (RevitUtils.ElementId borrowed in window.SelectedLevels)
                    {

                        try
                        {
                            if (window.CopyRooms)
                            {
                                RoomProcessor.CopyLevel(borrowed, window.FromPhase, window.ToPhase, new RevitUtils.Application(revit.Application), window.UpdateParameters, window.CreateTags, logger);
                            }
                        }
                        catch (Exception e)
                        {
                            roomException = e;
                            roomError = true;
                        }
                        if (window.CopySpaces)
                        {
                            try
                            {
                                RoomProcessor.CopyLevelSpaces(borrowed, window.FromPhase, window.ToPhase, new RevitUtils.Application(revit.Application), window.UpdateParameters, window.CreateTags, logger);
                            }
                            catch (Exception e)
                            {
                                spaceException = e;
                                spaceError = true;
                            }
                        }
                    }
                    // A room failure is reported ahead of a space failure. Either one rolls back
                    // every level, including those that copied without error.
                    if (roomError)
                    {
                        transaction.RollBack();
                        MessageBox.Show("An error occurred when copying Rooms and the operation was rolled back. No changes have been made.");
                        logger.Error("Error in Room Phase Copy Controller",roomException);
                        result = Autodesk.Revit.UI.Result.Failed;
                    }else if (spaceError)
                    {
                        transaction.RollBack();
                        MessageBox.Show("An error occurred when copying Spaces and the operation was rolled back. No changes have been made.");
                        logger.Error("Error in Room Phase Copy Controller", spaceException);
                        result = Autodesk.Revit.UI.Result.Failed;
                    }
                    else
                    {
                        transaction.Commit();
                        result = Autodesk.Revit.UI.Result.Succeeded;
                    }
                }
                else
                {
                    // Cancelling the dialog rolls back the transaction and reports Cancelled.
                    transaction.RollBack();
                    result = Autodesk.Revit.UI.Result.Cancelled;
                }
            }
            catch (Exception e)
            {
                // Reached by errors outside the per-level blocks, such as from building or showing
                // the dialog; these also roll back, and the raw exception message is shown.
                transaction.RollBack();
                MessageBox.Show(e.Message, "Error");
                logger.Error("Error in Room Phase Copy Controller", e);
                result = Autodesk.Revit.UI.Result.Failed;
            }
            return result;

        }

        /// <summary>
        /// Opens the host's error report dialog, passing this assembly's version and the module
        /// name in its title.
        /// </summary>
        public static void ShowErrorDialog(Exception e)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            ErrorReportDialog errorReportDialog = new ErrorReportDialog(string.Empty);
            errorReportDialog.ShowErrorReportDialog(version.ToString(), e, string.Format("Error report for: {0}", "Room Phase Copy"));
        }
    }
}
