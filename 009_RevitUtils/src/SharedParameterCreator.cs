/*
 * Adds a text shared parameter to the active document and binds it as an instance parameter to
 * rooms or MEP spaces. CreateSharedParameter first points the application at a shared parameters
 * file through OpenOrCreateSharedParametersFile. It then finds or creates the RevitUtils group and
 * the named definition inside it, and finally inserts the binding. Any exception along the way
 * returns false instead of propagating.
 */
using System;
using System.IO;
using Autodesk.Revit.DB;
using Document = Autodesk.Revit.DB.Document;

namespace RevitUtils
{
    public class SharedParameterCreator
    {
        public SharedParameterCreator()
        {
            
        }

        /// <summary>
        /// Creates a new project shared parameter for a family type
        /// </summary>
        /// <param name="application">Application</param>
        /// <param name="parameterName">New parameter name</param>
        /// <param name="categoryType">Family type (category) that the parameter will be bound to</param>
        public static bool CreateSharedParameter(Application application, string parameterName, Type categoryType, bool useExisting)
        {
            DefinitionGroup definitionGroup;
            try
            {
                // Only the RevitUtils Room and Space wrapper types are accepted. Any other
                // categoryType returns false before the shared parameters file is touched.
                var builtInCategory = BuiltInCategory.OST_Rooms;
                if (categoryType == typeof(Room))
                    builtInCategory = BuiltInCategory.OST_Rooms;
                else if (categoryType == typeof(Space))
                    builtInCategory = BuiltInCategory.OST_MEPSpaces;
                else
                    return false;

                DefinitionFile sharedParametersFile = OpenOrCreateSharedParametersFile(application.RevitApplication, useExisting);
                
                if (sharedParametersFile == null)
                    return false;

                DefinitionGroups dGroups = sharedParametersFile.Groups;
                definitionGroup = null;
                // The group and the definition are each looked up by name and created only when
                // absent, so repeated calls with the same name reuse the existing definition.
                definitionGroup = dGroups["RevitUtils"];

                if (definitionGroup == null)
                {
                    dGroups.Create("RevitUtils");
                    definitionGroup = dGroups["RevitUtils"]; 
                }
                
                Autodesk.Revit.DB.Definition definition = definitionGroup.Definitions[parameterName];
                
                if (definition == null)
                {
                    // New definitions are always created as plain text parameters.
                    ExternalDefinitionCreationOptions eDefCreationOptions = new ExternalDefinitionCreationOptions(parameterName, ParameterType.Text);

                    definitionGroup.Definitions.Create(eDefCreationOptions);
                    definition = definitionGroup.Definitions[parameterName];
                }

                // The binding covers a single category, looked up by its built-in id in the active
                // document's settings.
                CategorySet catSet = application.RevitApplication.Application.Create.NewCategorySet();

                Autodesk.Revit.DB.Category category = null;
                category = application.RevitApplication.ActiveUIDocument.Document.Settings.Categories[
                    builtInCategory];

                catSet.Insert(category);

                InstanceBinding instanceBinding = application.RevitApplication.Application.Create.NewInstanceBinding(catSet);

                return application.RevitApplication.ActiveUIDocument.Document.ParameterBindings.Insert(definition, instanceBinding);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens an existing Shared Parameters file or creates a new one.
        /// </summary>
        private static DefinitionFile OpenOrCreateSharedParametersFile(Autodesk.Revit.UI.UIApplication uiApplication, bool useExisting)
        {
            // The default file is Data\SharedParameters.txt, in the directory of the running
            // executable.
            string addInPath = System.Windows.Forms.Application.ExecutablePath;
            string addInAssemblyDirName = Path.GetDirectoryName(addInPath);
            string fileName;

            // The application's current file is kept only when useExisting is true, a file name is
            // set and that file exists. Otherwise the default path is used.
            if (!useExisting || uiApplication.Application.SharedParametersFilename == string.Empty)
            {
                fileName = (addInAssemblyDirName + @"\Data\SharedParameters.txt");
            }
            else
            {
                fileName = uiApplication.Application.SharedParametersFilename;
            }

            if (!File.Exists(fileName))
            {
                fileName = Path.GetDirectoryName(addInPath) + @"\Data\SharedParameters.txt";
            }

            var fileInfo = new FileInfo(fileName);
            // If the default file does not exist it is created empty. If the Data directory does
            // not exist, this call throws, and CreateSharedParameter turns that into false.
            if (!fileInfo.Exists)
            {
                File.Create(fileName).Close();
            }

            // Setting this name changes the shared parameters file for the whole application, not
            // just for this call, before the file is opened.
            uiApplication.Application.SharedParametersFilename = fileName;

            return uiApplication.Application.OpenSharedParameterFile();
        }
    }
}
