using System;
using Autodesk.Revit.UI;

namespace BIMAssist
{
    /// <summary>
    /// A module that BAMain loads: it adds one button to the main menu, which is enabled while the
    /// licence for ProductIdentifier holds.
    /// </summary>
    public interface IBAModule
    {
        string ModuleName { get; }
        ButtonData GetApplicationButton();
        void ActivateLicense(UIControlledApplication application, BAMain baMain);
        void RevokeLicense();
        Boolean IsLicenseRequired { get; }
        string ProductIdentifier { get; }
        void OnStartup(UIControlledApplication application, BAMain baMain);
    }

    // Marks the classes that BAMain loads as modules
    [AttributeUsage(AttributeTargets.Class)]
    public class BAModuleAttribute : Attribute
    {
    }
}
