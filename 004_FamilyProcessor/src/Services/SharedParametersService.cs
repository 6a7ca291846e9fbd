/*
 * Opens the shared parameter file set in the Revit application, keeps its definitions in a flat
 * cached list, and lets callers look up, create or remove definitions. LoadFile opens the file,
 * publishes it through the static File field and rebuilds the cache. The removal methods edit the
 * file's text directly and then call LoadFile so the cache matches what is on disk. The
 * constructor tries to load only when a filename is set. It swallows any failure, so
 * IsSharedFileLoaded then reports false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Services
{
    public class SharedParametersService
    {
        // variable for revit
        private Application application;
        // variable for shared parameters
        private DefinitionFile definitionFile;
        // variable for active shared parameters.
        private List<Definition> definitions;
        /// <summary>
        /// Static reference to the file opened by the latest LoadFile call on any instance.
        /// </summary>
        public static DefinitionFile File;
        public SharedParametersService(Application application)
        {
            this.application = application;
            definitionFile = null;
            definitions = new List<Definition>();
            if (String.IsNullOrEmpty(this.application.SharedParametersFilename) == false)
            {
                try
                {
                    LoadFile();
                }
                catch (Exception)
                {
                    // A failed load leaves the service usable but reporting no loaded file.
                    definitionFile = null;
                }
            }
        }
        internal DefinitionGroups GetGroups()
        {
            if (definitionFile != null)
                return definitionFile.Groups;
            return null;
        }

        internal string GetFilename()
        {
            return application.SharedParametersFilename;
        }
        internal DefinitionGroup GetGroup(string groupName)
        {
            // Requires a loaded file: with no file opened, definitionFile is null and this lookup
            // throws.
            var group = definitionFile.Groups[groupName];
            return group;
        }

        public bool IsSharedFileLoaded()
        {
            return definitionFile == null ? false : true;
        }


        public void SetFilePath(string path)
        {
            // Setting the path does not reload anything. Call LoadFile afterwards so the groups
            // and definitions come from the new file.
            application.SharedParametersFilename = path;
        }

        public void LoadFile()
        {
            definitionFile = application.OpenSharedParameterFile();
            File = definitionFile;
            GetDefinitions();
        }

        private void GetDefinitions()
        {
            // Definitions from every group are flattened into one list and their groups are
            // dropped. A name used in two groups appears twice.
            definitions = new List<Definition>();
            if (definitionFile != null)
            {
                foreach (var defGroup in this.definitionFile.Groups)
                {
                    foreach (var defFile in defGroup.Definitions)
                    {
                        definitions.Add(defFile);
                    }
                }
            }
        }
        public List<Definition> GetSharedParameters()
        {
            return definitions;
        }
        public Definition GetSharedParameter(string parameterName)
        {
            // Linear, case-sensitive search on the exact name. The first match in group order
            // wins, and null is returned when nothing matches.
            foreach (Definition definition in definitions)
            {
                if (definition.Name.Equals(parameterName))
                {
                    return definition;
                }
            }
            return null;
        }

        internal void CreateDefinition(string name, ParameterType type, DefinitionGroup group)
        {
            var options = new ExternalDefinitionCreationOptions(name, type);
            // The definition is created in the file through the Revit API, but the cached
            // definitions list is not refreshed until LoadFile runs again.
            group.Definitions.Create(options);
        }

        internal DefinitionGroup CreateGroup(string setParmameterGroup)
        {
            var groups = definitionFile.Groups.Create(setParmameterGroup);
            return groups;
        }

        internal void RemoveSharedParameters(List<string> definitions)
        {
            // Edits the file as tab-separated text. The local variable named File hides the static
            // field, which is why the IO class is written out in full.
            string[] File = System.IO.File.ReadAllLines(application.SharedParametersFilename);
            List<string> temp = File.ToList();
            // The loop walks backwards so that RemoveAt does not shift lines that have not been
            // visited yet.
            for (int i = temp.Count - 1; i >= 0; i--)
            {
                var splitLine = temp[i].Split('\t');
                // Only lines whose first field is PARAM are candidates, and the third field, at
                // index 2, is compared with the names. Group lines are left in place even when all
                // their parameters are removed.
                if (splitLine[0] == "PARAM")
                {
                    var param = splitLine[2];
                    if (definitions.Any(x => x == param))
                    {
                        temp.RemoveAt(i);
                    }
                }
            }
            // The file is rewritten and then reloaded, so the cached definitions and the static
            // File field match the edited text.
            System.IO.File.WriteAllLines(application.SharedParametersFilename, temp.ToArray());
            LoadFile();
        }

        internal void RemoveSharedParameter(string parameterName)
        {
            // Same text edit as RemoveSharedParameters, for a single name. Every PARAM line with
            // that name is removed.
            string[] fileStream = System.IO.File.ReadAllLines(application.SharedParametersFilename);
            List<string> f = fileStream.ToList();
            for (int i = f.Count - 1; i >= 0; i--)
            {
                string[] splitLine = f[i].Split('\t');
                if (splitLine[0] == "PARAM")
                {
                    string name = splitLine[2];
                    if (parameterName == name)
                    {
                        f.RemoveAt(i);
                    }
                }
            }
            System.IO.File.WriteAllLines(application.SharedParametersFilename, f.ToArray());
            LoadFile();
        }
    }
}
