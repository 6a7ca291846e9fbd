// Stand-in for the host API's shared parameter file (Autodesk.Revit.DB.DefinitionFile, DefinitionGroups,
// DefinitionGroup, Definitions, ExternalDefinitionCreationOptions): the tab-separated text file named by
// Application.SharedParametersFilename. Opening reads it; each new group or definition, and each definition
// moved to another group, writes the whole file again:
//
// # This is a Revit shared parameter file.
// # Do not edit manually.
// *META	VERSION	MINVERSION
// META	2	1
// *GROUP	ID	NAME
// GROUP	1	Doors
// *PARAM	GUID	NAME	DATATYPE	DATACATEGORY	GROUP	VISIBLE	DESCRIPTION	USERMODIFIABLE
// PARAM	5c0c2f3e-...	Fire Rating	TEXT		1	1		1
//
// DATATYPE is the ParameterType name in capitals. An empty file is a shared parameter file without groups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Autodesk.Revit.DB
{
    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
        }

        public string Filename { get; private set; }
        public DefinitionGroups Groups { get; private set; }

        /// <summary>Reads the file; null when it does not exist, an exception when a line cannot be read.</summary>
        internal static DefinitionFile Open(string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                return null;
            DefinitionFile file = new DefinitionFile(filename);
            Dictionary<int, DefinitionGroup> byId = new Dictionary<int, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(filename))
            {
                if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("*"))
                    continue;
                string[] f = line.Split('\t');
                try
                {
                    switch (f[0])
                    {
                        case "META":
                            break;
                        case "GROUP":
                            DefinitionGroup g = new DefinitionGroup(file, f[2]);
                            byId[int.Parse(f[1], CultureInfo.InvariantCulture)] = g;
                            file.Groups.List.Add(g);
                            break;
                        case "PARAM":
                            DefinitionGroup owner = byId[int.Parse(f[5], CultureInfo.InvariantCulture)];
                            owner.Definitions.List.Add(new ExternalDefinition
                            {
                                GUID = new Guid(f[1]),
                                Name = f[2],
                                ParameterType = (ParameterType)Enum.Parse(typeof(ParameterType), f[3], true),
                                OwnerGroupValue = owner,
                                ParameterGroup = BuiltInParameterGroup.INVALID,
                                Visible = f.Length <= 6 || f[6] != "0",
                                Description = f.Length > 7 ? f[7] : string.Empty,
                            });
                            break;
                        default:
                            throw new FormatException();
                    }
                }
                catch (Exception)
                {
                    throw new Autodesk.Revit.Exceptions.InvalidOperationException("The shared parameter file " + filename + " cannot be read at: " + line);
                }
            }
            return file;
        }

        internal void Save()
        {
            StringBuilder text = new StringBuilder();
            text.Append("# This is a Revit shared parameter file.\r\n# Do not edit manually.\r\n");
            text.Append("*META\tVERSION\tMINVERSION\r\nMETA\t2\t1\r\n");
            text.Append("*GROUP\tID\tNAME\r\n");
            List<DefinitionGroup> groups = Groups.List;
            for (int i = 0; i < groups.Count; i++)
                text.Append("GROUP\t" + (i + 1) + "\t" + groups[i].Name + "\r\n");
            text.Append("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE\r\n");
            for (int i = 0; i < groups.Count; i++)
            {
                foreach (ExternalDefinition d in groups[i].Definitions.List)
                {
                    text.Append("PARAM\t" + d.GUID + "\t" + d.Name + "\t" + d.ParameterType.ToString().ToUpperInvariant() + "\t\t" + (i + 1)
                        + "\t" + (d.Visible ? "1" : "0") + "\t" + d.Description + "\t1\r\n");
                }
            }
            File.WriteAllText(Filename, text.ToString());
        }
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly DefinitionFile _file;
        internal readonly List<DefinitionGroup> List = new List<DefinitionGroup>();

        internal DefinitionGroups(DefinitionFile file) { _file = file; }

        public int Size { get { return List.Count; } }
        public bool IsEmpty { get { return List.Count == 0; } }

        /// <summary>The group of that name, or null.</summary>
        public DefinitionGroup this[string name] { get { return List.FirstOrDefault(g => g.Name == name); } }

        public bool Contains(DefinitionGroup definitionGroup) { return List.Contains(definitionGroup); }

        public DefinitionGroup Create(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '\t', '\r', '\n' }) >= 0 || this[name] != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A group named " + name + " cannot be made.");
            DefinitionGroup group = new DefinitionGroup(_file, name);
            List.Add(group);
            _file.Save();
            return group;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name)
        {
            File = file;
            Name = name;
            Definitions = new Definitions(this);
        }

        internal DefinitionFile File { get; private set; }
        public string Name { get; private set; }
        public Definitions Definitions { get; private set; }
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionGroup _group;
        internal readonly List<ExternalDefinition> List = new List<ExternalDefinition>();

        internal Definitions(DefinitionGroup group) { _group = group; }

        public int Size { get { return List.Count; } }
        public bool IsEmpty { get { return List.Count == 0; } }

        public Definition this[string name] { get { return List.FirstOrDefault(d => d.Name == name); } }

        public bool Contains(Definition definition) { return List.Contains(definition as ExternalDefinition); }

        /// <summary>A new definition with a new GUID; its name must be new in the whole file.</summary>
        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (string.IsNullOrEmpty(options.Name) || options.Name.IndexOfAny(new[] { '\t', '\r', '\n' }) >= 0
                || _group.File.Groups.Any(g => g.Definitions[options.Name] != null))
                throw new Autodesk.Revit.Exceptions.ArgumentException("A definition named " + options.Name + " cannot be made.");
            ExternalDefinition definition = new ExternalDefinition
            {
                GUID = options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID,
                Name = options.Name,
                ParameterType = options.Type,
                OwnerGroupValue = _group,
                ParameterGroup = BuiltInParameterGroup.INVALID,
                Visible = options.Visible,
                Description = options.Description ?? string.Empty,
            };
            List.Add(definition);
            _group.File.Save();
            return definition;
        }

        public IEnumerator<Definition> GetEnumerator() { return List.Cast<Definition>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
            Visible = true;
        }

        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public Guid GUID { get; set; }
        public bool Visible { get; set; }
        public string Description { get; set; }
    }
}
