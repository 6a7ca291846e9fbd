// Stand-in for the CAD host program: it does the host's part and no more. It reads the add-in
// manifests (*.addin) beside it, opens a model file as the active document, starts each add-in
// application, prints the ribbon's buttons and the manifest commands, and with --run <command class>
// runs that command as the host does when its button is clicked, then saves the model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 && !(args.Length == 3 && args[1] == "--run"))
            {
                Console.Error.WriteLine("usage: Host.exe <model.xml> [--run <command class>]");
                return 2;
            }

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            Autodesk.Revit.ApplicationServices.Application application = new Autodesk.Revit.ApplicationServices.Application();
            UIApplication uiApplication = new UIApplication(application);
            UIDocument uiDocument = uiApplication.OpenAndActivateDocument(Path.GetFullPath(args[0]));
            Console.WriteLine("Model: " + uiDocument.Document.PathName);

            // Every manifest entry: applications are started, commands are listed
            UIControlledApplication controlled = new UIControlledApplication();
            Dictionary<string, string> commands = new Dictionary<string, string>();
            foreach (string manifest in Directory.GetFiles(folder, "*.addin"))
            {
                foreach (XElement addIn in XDocument.Load(manifest).Root.Elements("AddIn"))
                {
                    string assembly = Path.Combine(folder, (string)addIn.Element("Assembly"));
                    string className = (string)addIn.Element("FullClassName");
                    if ((string)addIn.Attribute("Type") == "Application")
                    {
                        IExternalApplication external = (IExternalApplication)Assembly.LoadFrom(assembly).CreateInstance(className);
                        Console.WriteLine("Started " + className + ": " + external.OnStartup(controlled));
                    }
                    else
                    {
                        commands[className] = assembly;
                        Console.WriteLine("Command: " + (string)addIn.Element("Text") + " | " + className);
                    }
                }
            }

            foreach (RibbonPanel panel in controlled.GetRibbonPanels())
            {
                Console.WriteLine("Panel: " + panel.Name);
                foreach (RibbonItem item in panel.GetItems())
                {
                    PushButton button = item as PushButton;
                    Console.WriteLine("  Button: " + item.ItemText + " | " + (button != null ? button.ClassName : string.Empty) + " | " + (item.Enabled ? "enabled" : "disabled"));
                    if (button != null) { commands[button.ClassName] = button.AssemblyName; }
                }
            }

            if (args.Length == 1)
            {
                return 0;
            }

            // Runs the command as a click on its button does; the licence check is not asked here
            IExternalCommand command = (IExternalCommand)CreateCommand(folder, args[2], commands);
            string message = string.Empty;
            Result result = command.Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
            Console.WriteLine("Result: " + result + (string.IsNullOrEmpty(message) ? string.Empty : " (" + message + ")"));
            uiDocument.Document.Save();
            Console.WriteLine("Saved: " + uiDocument.Document.PathName);
            return result == Result.Failed ? 1 : 0;
        }

        private static object CreateCommand(string folder, string className, Dictionary<string, string> commands)
        {
            string assembly;
            if (commands.TryGetValue(className, out assembly))
            {
                return Assembly.LoadFrom(assembly).CreateInstance(className);
            }

            // A command no button names is looked for in every add-in assembly
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                try
                {
                    Type type = Assembly.LoadFrom(file).GetType(className);
                    if (type != null) { return Activator.CreateInstance(type); }
                }
                catch (BadImageFormatException) { }
            }

            throw new ArgumentException("No command class " + className);
        }
    }
}
