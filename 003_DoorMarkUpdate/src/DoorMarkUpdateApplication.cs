/*
 * Registers the door mark command with the BIMAssist host as a licensed module. The license
 * methods enable, add or disable ribbon push buttons that point at
 * DoorMarkUpdate.DoorMarkUpdateCommand in this assembly. ReportError is shared with the controller
 * for showing caught exceptions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using Autodesk.Revit.UI;
using BIMAssist;
using IDSUtils.General;
using log4net;

namespace DoorMarkUpdate
{
		/// <summary>
		/// A BIMAssist module, shown on the ribbon as a push button that runs
		/// DoorMarkUpdate.DoorMarkUpdateCommand.
		/// </summary>
		[BAModule]
		public class DoorMarkUpdateApplication : IBAModule
		{
				private static string _appPath;
				private BAMain _baMain;
				private readonly ILog _logger = LogManager.GetLogger(typeof(DoorMarkUpdateApplication));

				public static string AppPath
				{
						get
						{
								if (_appPath == null) { _appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
								return _appPath;
						}
				}
				public string ModuleName => "Door Mark Update";

				private void LogMessages(UIControlledApplication application)
				{
				}
				public ButtonData GetApplicationButton()
				{
						// The button targets the command class by full name in this assembly file,
						// and both icons are loaded from the assembly's folder, so the PNG files
						// must sit beside it.
						var newButton = new PushButtonData("Door Mark Update", "Door Mark Update", Assembly.GetExecutingAssembly().Location, "DoorMarkUpdate.DoorMarkUpdateCommand")
						{
								ToolTip = ModuleName,
								LargeImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "doormarkupdateicon.png"), UriKind.Absolute)),
								Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "doormarkupdatesmallicon.png"), UriKind.Absolute))
						};
						return (ButtonData)newButton;
				}
				public static void ReportError(Exception ex)
				{
						var version = Assembly.GetExecutingAssembly().GetName().Version;
						// The dialog shows the exception with this assembly's version and the
						// module name.
						new ErrorReportDialog(string.Empty).ShowErrorReportDialog(version.ToString(), ex, "Door Mark Update");
				}

				public void ActivateLicense(UIControlledApplication application, BAMain baMain)
				{
						_baMain = baMain;
						var createButton = false;
						// A button counts as this module's when its assembly path equals this
						// assembly's location; matching buttons are re-enabled and no new one is
						// added.
						foreach (RibbonItem button in _baMain.MainMenu.GetItems())
						{
								if (button.ItemType == RibbonItemType.PushButton &&
												((PushButton)button).AssemblyName == Assembly.GetExecutingAssembly().Location)
								{
										createButton = true;
										button.Enabled = true;
								}
						}

						if (!createButton)
						{
								var button = new PushButtonData("Door Mark Update", "Door Mark Update", Assembly.GetExecutingAssembly().Location, "DoorMarkUpdate.DoorMarkUpdateCommand")
								{
										LargeImage = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "doormarkupdateicon.png"), UriKind.Absolute)),
										Image = new System.Windows.Media.Imaging.BitmapImage(new Uri(Path.Combine(AppPath, "doormarkupdateicon.png"), UriKind.Absolute))
								};
								_baMain.MainMenu.AddItem(button);
						}
				}

				public void RevokeLicense()
				{
						// Needs _baMain to be set first by OnStartup or ActivateLicense. Buttons
						// are disabled rather than removed, so a later ActivateLicense re-enables
						// them.
						foreach (RibbonItem button in _baMain.MainMenu.GetItems())
						{
								if (button.ItemType == RibbonItemType.PushButton &&
												((PushButton)button).AssemblyName == Assembly.GetExecutingAssembly().Location)
								{
										button.Enabled = false;
								}
						}
				}

				public bool IsLicenseRequired => true;

				public string ProductIdentifier => "DoorMarkUpdate";

				public void OnStartup(UIControlledApplication application, BAMain baMain)
				{
						_baMain = baMain;
						LogMessages(application);
				}
		}
}
