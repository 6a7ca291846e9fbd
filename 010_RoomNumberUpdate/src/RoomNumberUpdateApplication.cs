/*
 * Plugs the tool into the assistant host as a licensed module. GetApplicationButton and
 * ActivateLicense both build push buttons that run RoomNumberUpdateCommand from this assembly.
 * Activation enables any existing button for this assembly or adds a new one, and revocation
 * disables it again. OnStartup or ActivateLicense must store the host menu before RevokeLicense
 * runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using BIMAssist;
using log4net;

namespace RoomNumberUpdate
{
  [BAModuleAttribute]
  public class RoomNumberUpdateApplication : IBAModule
  {
    private ILog _log = LogManager.GetLogger(typeof(RoomNumberUpdateApplication));
    private BIMAssist.BAMain _assistantMenu = null;
    private static string _appPath = null;

    public RoomNumberUpdateApplication() { }

    /// <summary>
    /// Lazily caches the folder of the executing assembly; the button images are resolved relative
    /// to this folder under Images.
    /// </summary>
    public static string AppPath
    {
      get
      {
        if (_appPath == null)
        {
          _appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        return _appPath;
      }
    }

    public string ModuleName
    {
      get
      {
        return "Room Number Update";
      }
    }

    public Autodesk.Revit.UI.ButtonData GetApplicationButton()
    {
      // The last argument is the full class name the host instantiates, so it must match
      // RoomNumberUpdateCommand's namespace and class name.
      var buttonData = new PushButtonData("Room Number Update", "Room Number Update", Assembly.GetExecutingAssembly().Location, "RoomNumberUpdate.RoomNumberUpdateCommand");
      buttonData.ToolTip = "Room Number Update";
      buttonData.LargeImage = new BitmapImage(new Uri(System.IO.Path.Combine(RoomNumberUpdateApplication.AppPath, @"Images/RoomNumberUpdateLarge.png"), UriKind.Absolute));
      buttonData.Image = new BitmapImage(new Uri(Path.Combine(RoomNumberUpdateApplication.AppPath, @"Images/RoomNumberUpdate.png"), UriKind.Absolute));
      return buttonData;
    }

    /// <summary>
    /// A menu item belongs to this module when it is a push button whose AssemblyName equals this
    /// assembly's file path. Every match is enabled, and a new button is added only when no match
    /// exists, so repeated activation does not add duplicates.
    /// </summary>
    public void ActivateLicense(Autodesk.Revit.UI.UIControlledApplication application, BIMAssist.BAMain baMain)
    {
      _assistantMenu = baMain;

      bool moduleFound = false;
      foreach (RibbonItem item in _assistantMenu.MainMenu.GetItems())
      {
        if (item.ItemType == RibbonItemType.PushButton && 
          ((PushButton)item).AssemblyName == Assembly.GetExecutingAssembly().Location)
        {
          moduleFound = true;
          item.Enabled = true;
        }
      }

      if (!moduleFound)
      {
        // Register the tool into the asssistant panel
        var menuButtonData = new PushButtonData("Room Number Update", "Room Number Update", Assembly.GetExecutingAssembly().Location, "RoomNumberUpdate.RoomNumberUpdateCommand");
        menuButtonData.LargeImage = new BitmapImage(new Uri(Path.Combine(RoomNumberUpdateApplication.AppPath, @"Images/RoomNumberUpdateLarge.png"), UriKind.Absolute));
        menuButtonData.Image = new BitmapImage(new Uri(Path.Combine(RoomNumberUpdateApplication.AppPath, @"Images/RoomNumberUpdateLarge.png"), UriKind.Absolute));
        _assistantMenu.MainMenu.AddItem(menuButtonData);
      }
    }

    /// <summary>
    /// Uses the menu stored by OnStartup or ActivateLicense; if neither has run, _assistantMenu is
    /// still null and the loop throws.
    /// </summary>
    public void RevokeLicense()
    {
      foreach (RibbonItem item in _assistantMenu.MainMenu.GetItems())
      {
        if (item.ItemType == RibbonItemType.PushButton &&
          ((PushButton)item).AssemblyName == Assembly.GetExecutingAssembly().Location)
        {
          item.Enabled = false;
        }
      }
    }

    /// <summary>
    /// Tells the host that this module must go through ActivateLicense before its button is
    /// enabled.
    /// </summary>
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
        return "ASN0010";
      }
    }

    public void OnStartup(Autodesk.Revit.UI.UIControlledApplication application, BIMAssist.BAMain baMain)
    {
      _assistantMenu = baMain;
    }
  }
}
