using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autodesk.Revit.UI;
using log4net;

namespace BIMAssist
{
    /// <summary>
    /// The add-in's start: makes the main menu, has the licence agreements accepted, loads every
    /// module beside this assembly and enables the modules whose licence holds.
    /// </summary>
    public class BAMain : IExternalApplication
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(BAMain));

        public RibbonPanel MainMenu { get; private set; }

        public Result OnStartup(UIControlledApplication application)
        {
            // Without a configured log, warnings go to the console
            if (!LogManager.GetRepository().Configured)
            {
                log4net.Config.BasicConfigurator.Configure();
            }

            MainMenu = application.CreateRibbonPanel("BIM Assist");

            // Nothing is loaded unless the licence agreements are accepted
            if (!BALicenseAgreements.UpdateEULAs())
            {
                return Result.Failed;
            }

            IDSUtils.License.Protection protection = new IDSUtils.License.Protection();
            foreach (IBAModule module in FindModules(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)))
            {
                try
                {
                    module.OnStartup(application, this);
                    MainMenu.AddItem(module.GetApplicationButton());

                    if (!module.IsLicenseRequired || protection.checkLicense(module.ProductIdentifier))
                    {
                        module.ActivateLicense(application, this);
                    }
                    else
                    {
                        module.RevokeLicense();
                    }
                }
                catch (Exception exception)
                {
                    // One module failing does not stop the others
                    logger.Warn(LanguageResources.ModuleLoadException + module.ModuleName, exception);
                }
            }

            BALicExpirationHelper.CheckLicenseDatesToOfferUpdate(BAProperties.Properties, protection, BAProperties.Properties.getProperty(BAConstants.PropertyLicenseData));
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Creates one instance of every [BAModule] class implementing IBAModule in the assemblies of
        /// the folder, in file name order.
        /// </summary>
        public static List<IBAModule> FindModules(string folder)
        {
            List<IBAModule> found = new List<IBAModule>();
            string[] files = Directory.GetFiles(folder, "*.dll");
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException exception)
                {
                    // Types that cannot load here are left out, the others are kept
                    types = exception.Types;
                }
                catch (Exception)
                {
                    continue;
                }

                foreach (Type type in types)
                {
                    if (type == null || type.IsAbstract || !typeof(IBAModule).IsAssignableFrom(type))
                    {
                        continue;
                    }

                    try
                    {
                        if (type.GetCustomAttributes(typeof(BAModuleAttribute), false).Length > 0)
                        {
                            found.Add((IBAModule)Activator.CreateInstance(type));
                        }
                    }
                    catch (Exception exception)
                    {
                        logger.Warn(LanguageResources.ModuleLoadException + type.FullName, exception);
                    }
                }
            }

            return found;
        }
    }
}
