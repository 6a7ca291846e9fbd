// Stand-in for the host API's shared parameters (Autodesk.Revit.DB): the shared parameter file (a tab-separated
// text file of groups and parameters, rewritten on every change) and the document's parameter bindings, which
// add the parameter to every element of the bound categories.
//   *GROUP	ID	NAME
//   GROUP	1	RevitUtils
//   *PARAM	GUID	NAME	DATATYPE	DATACATEGORY	GROUP	VISIBLE
//   PARAM	<guid>	Room Label	TEXT		1	1
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ExternalDefinition : Definition
    {
        public Guid GUID { get; internal set; }

        /// <summary>
        /// The group of the file the definition is in; setting another group of the same file moves the
        /// definition there and writes the file (family editor, SharedParameterForm).
        /// </summary>
        public DefinitionGroup OwnerGroup
        {
            get { return _ownerGroup; }
            set
            {
                if (_ownerGroup != null && value != _ownerGroup)
                {
                    if (value == null || value.File != _ownerGroup.File)
                        throw new Autodesk.Revit.Exceptions.ArgumentException("The group is not in the definition's shared parameter file.");
                    _ownerGroup.Definitions.List.Remove(this);
                    value.Definitions.List.Add(this);
                    _ownerGroup = value;
                    value.File.Write();
                    return;
                }
                _ownerGroup = value;
            }
        }
        private DefinitionGroup _ownerGroup;
    }

    /// <summary>
    /// Holds only the name, type and GUID, while Revit's class also has Visible, Description and
    /// UserModifiable.
    /// </summary>
    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type) { Name = name; Type = type; }
        public string Name { get; set; }
        public ParameterType Type { get; set; }
        public Guid GUID { get; set; }
    }

    public class DefinitionFile
    {
        internal DefinitionFile(string filename)
        {
            Filename = filename;
            Groups = new DefinitionGroups(this);
            Dictionary<string, DefinitionGroup> byId = new Dictionary<string, DefinitionGroup>();
            foreach (string line in File.ReadAllLines(filename))
            {
                string[] f = line.Split('\t');
                if (f[0] == "GROUP" && f.Length >= 3)
                {
                    byId[f[1]] = new DefinitionGroup(this, f[2]);
                    Groups.List.Add(byId[f[1]]);
                }
                else if (f[0] == "PARAM" && f.Length >= 6 && byId.ContainsKey(f[5]))
                {
                    DefinitionGroup g = byId[f[5]];
                    g.Definitions.List.Add(new ExternalDefinition { Name = f[2], GUID = new Guid(f[1]), ParameterType = ParseType(f[3]), OwnerGroup = g });
                }
            }
        }

        public string Filename { get; private set; }
        public DefinitionGroups Groups { get; private set; }

        internal void Write()
        {
            List<string> lines = new List<string> { "*GROUP\tID\tNAME" };
            for (int i = 0; i < Groups.List.Count; i++)
                lines.Add("GROUP\t" + (i + 1) + "\t" + Groups.List[i].Name);
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE");
            for (int i = 0; i < Groups.List.Count; i++)
            {
                foreach (ExternalDefinition d in Groups.List[i].Definitions.List)
                    lines.Add("PARAM\t" + d.GUID + "\t" + d.Name + "\t" + d.ParameterType.ToString().ToUpperInvariant() + "\t\t" + (i + 1) + "\t1");
            }
            File.WriteAllLines(Filename, lines);
        }

        private static ParameterType ParseType(string text)
        {
            foreach (ParameterType t in Enum.GetValues(typeof(ParameterType)))
            {
                if (t.ToString().ToUpperInvariant() == text) return t;
            }
            return ParameterType.Text;
        }
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly DefinitionFile _file;
        internal readonly List<DefinitionGroup> List = new List<DefinitionGroup>();
        internal DefinitionGroups(DefinitionFile file) { _file = file; }

        public DefinitionGroup this[string name] { get { return List.FirstOrDefault(g => g.Name == name); } }
        public int Size { get { return List.Count; } }

        public DefinitionGroup Create(string name)
        {
            DefinitionGroup g = new DefinitionGroup(_file, name);
            List.Add(g);
            _file.Write();
            return g;
        }

        public IEnumerator<DefinitionGroup> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(DefinitionFile file, string name) { Name = name; Definitions = new Definitions(file, this); File = file; }
        public string Name { get; private set; }
        public Definitions Definitions { get; private set; }
        internal DefinitionFile File { get; private set; }
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly DefinitionFile _file;
        private readonly DefinitionGroup _group;
        internal readonly List<ExternalDefinition> List = new List<ExternalDefinition>();
        internal Definitions(DefinitionFile file, DefinitionGroup group) { _file = file; _group = group; }

        public Definition this[string name] { get { return List.FirstOrDefault(d => d.Name == name); } }
        public int Size { get { return List.Count; } }

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            ExternalDefinition d = new ExternalDefinition
            {
                Name = options.Name, ParameterType = options.Type, OwnerGroup = _group,
                GUID = options.GUID == Guid.Empty ? Guid.NewGuid() : options.GUID
            };
            List.Add(d);
            _file.Write();
            return d;
        }

        public IEnumerator<Definition> GetEnumerator() { return List.Cast<Definition>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CategorySet : IEnumerable
    {
        internal readonly List<Category> List = new List<Category>();
        public bool Insert(Category category)
        {
            if (List.Contains(category)) return false;
            List.Add(category);
            return true;
        }
        public bool Contains(Category category) { return List.Contains(category); }
        public int Size { get { return List.Count; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        internal ElementBinding(CategorySet categories) { Categories = categories; }
        public CategorySet Categories { get; set; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>
    /// Binding a definition adds a parameter of that name (no value yet) to each instance (or type) of the
    /// bound categories; removing it takes the parameter off them. The bindings live while the document is open.
    /// </summary>
    public class BindingMap
    {
        private readonly Document _document;
        internal List<KeyValuePair<Definition, ElementBinding>> List = new List<KeyValuePair<Definition, ElementBinding>>();
        internal BindingMap(Document document) { _document = document; }

        public int Size { get { return List.Count; } }
        public bool Contains(Definition key) { return List.Any(b => b.Key.Name == key.Name); }
        public Binding get_Item(Definition key) { return List.FirstOrDefault(b => b.Key.Name == key.Name).Value; }

        public bool Insert(Definition key, Binding item)
        {
            _document.CheckModifiable();
            if (Contains(key)) return false;
            ElementBinding binding = (ElementBinding)item;
            List.Add(new KeyValuePair<Definition, ElementBinding>(key, binding));
            foreach (Element e in _document.Elements.Values)
            {
                if (e.Category != null && binding.Categories.Contains(e.Category) && (e is ElementType) == (binding is TypeBinding)
                    && e.LookupParameter(key.Name) == null)
                    _document.AddParameter(e, key, StorageOf(key.ParameterType), null, false);
            }
            return true;
        }

        public bool Remove(Definition key)
        {
            _document.CheckModifiable();
            if (!Contains(key)) return false;
            List.RemoveAll(b => b.Key.Name == key.Name);
            foreach (Element e in _document.Elements.Values)
                e.ParameterList.RemoveAll(p => p.Definition.Name == key.Name && p.Definition is ExternalDefinition);
            return true;
        }

        internal static StorageType StorageOf(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Text:
                case ParameterType.URL: return StorageType.String;
                case ParameterType.Integer:
                case ParameterType.YesNo: return StorageType.Integer;
                case ParameterType.Material:
                case ParameterType.FamilyType: return StorageType.ElementId;
                default: return StorageType.Double;
            }
        }
    }

    public class ModelPath
    {
        internal ModelPath(string path) { Path = path; }
        internal string Path { get; private set; }
    }

    public static class ModelPathUtils
    {
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) { return path.Path; }
        public static ModelPath ConvertUserVisiblePathToModelPath(string path) { return new ModelPath(path); }
    }
}
