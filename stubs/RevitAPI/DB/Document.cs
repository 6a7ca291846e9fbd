// Stand-in for the host API's document (Autodesk.Revit.DB.Document): an in-memory model of elements by id,
// opened from and saved to the plain XML model file described in ModelFile.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        internal SortedDictionary<int, Element> Elements = new SortedDictionary<int, Element>();
        // Attributes of the <Model> root (ActiveView, IsFamilyDocument, Default<group> type ids ...).
        internal Dictionary<string, string> ModelAttributes = new Dictionary<string, string>();
        internal Transaction ActiveTransaction;
        // The ids the user has selected, shared by every UIDocument of this document.
        internal List<ElementId> SelectedIds = new List<ElementId>();

        internal Document(Autodesk.Revit.ApplicationServices.Application application, string pathName)
        {
            Application = application;
            PathName = pathName;
            Settings = new Settings();
            ParameterBindings = new BindingMap(this);
            Create = new Autodesk.Revit.Creation.Document(this);
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }
        public string PathName { get; private set; }
        public string Title { get { return Path.GetFileNameWithoutExtension(PathName); } }
        public Settings Settings { get; private set; }

        public bool IsFamilyDocument
        {
            get { string v; return ModelAttributes.TryGetValue("IsFamilyDocument", out v) && bool.Parse(v); }
        }

        public bool IsModifiable { get { return ActiveTransaction != null; } }

        public View ActiveView
        {
            get
            {
                string v;
                return ModelAttributes.TryGetValue("ActiveView", out v) ? GetElement(new ElementId(int.Parse(v))) as View : null;
            }
            internal set { ModelAttributes["ActiveView"] = value.Id.IntegerValue.ToString(); }
        }

        /// <summary>The phases in the order of their ids (the order they were made in).</summary>
        public PhaseArray Phases
        {
            get { return new PhaseArray(Elements.Values.OfType<Phase>()); }
        }

        public Element GetElement(ElementId id)
        {
            Element e;
            return id != null && Elements.TryGetValue(id.IntegerValue, out e) ? e : null;
        }

        public Element GetElement(Reference reference)
        {
            return reference == null ? null : GetElement(reference.ElementId);
        }

        /// <summary>
        /// Deletes the element and what depends on it: elements it owns as a view, hosts, types or families.
        /// </summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            CheckModifiable();
            List<ElementId> deleted = new List<ElementId>();
            DeleteWithDependents(elementId, deleted);
            if (deleted.Count == 0)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element " + elementId + " does not exist in the document.");
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds)
        {
            List<ElementId> deleted = new List<ElementId>();
            foreach (ElementId id in elementIds)
            {
                if (Elements.ContainsKey(id.IntegerValue))
                    deleted.AddRange(Delete(id));
            }
            return deleted;
        }

        private void DeleteWithDependents(ElementId id, List<ElementId> deleted)
        {
            if (!Elements.Remove(id.IntegerValue)) return;
            deleted.Add(id);
            SelectedIds.Remove(id);
            foreach (Element e in Elements.Values.ToList())
            {
                if (e.OwnerViewId == id || e.GetIdAttribute("Host") == id || e.GetTypeId() == id || e.GetIdAttribute("Family") == id)
                    DeleteWithDependents(e.Id, deleted);
            }
        }

        /// <summary>Writes the model back to its file.</summary>
        public bool Save()
        {
            ModelFile.Save(this, PathName);
            return true;
        }

        public void SaveAs(string filepath)
        {
            ModelFile.Save(this, filepath);
            PathName = filepath;
        }

        public bool Close(bool saveModified)
        {
            if (saveModified) Save();
            Application.CloseDocument(this);
            return true;
        }

        // ---- for the stand-in's classes ----

        internal void CheckModifiable()
        {
            if (ActiveTransaction == null)
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of a transaction.");
        }

        /// <summary>Adds a new element of class T with the next free id (needs an open transaction).</summary>
        internal T AddElement<T>(IDictionary<string, string> attributes) where T : Element
        {
            CheckModifiable();
            T e = (T)ModelFile.CreateElement(typeof(T).Name);
            e.Id = new ElementId(Elements.Count == 0 ? 1 : Elements.Keys.Max() + 1);
            e.Document = this;
            foreach (KeyValuePair<string, string> a in attributes)
            {
                if (a.Value != null) e.Attributes[a.Key] = a.Value;
            }
            // Elements of a class share their parameters, so the new one gets those of another (without values);
            // a family parameter's are its values per type, made when they are set.
            Element model = e is FamilyParameter ? null : Elements.Values.FirstOrDefault(x => x.GetType() == typeof(T));
            if (model != null)
            {
                foreach (Parameter p in model.ParameterList)
                    AddParameter(e, p.Definition, p.StorageType, null, p.IsReadOnly);
            }
            Elements.Add(e.Id.IntegerValue, e);
            return e;
        }

        public BindingMap ParameterBindings { get; private set; }
        public Autodesk.Revit.Creation.Document Create { get; private set; }

        /// <summary>The model's Default&lt;group&gt; attribute, e.g. DefaultTextNoteType="20".</summary>
        public ElementId GetDefaultElementTypeId(ElementTypeGroup defaultTypeId)
        {
            string v;
            return ModelAttributes.TryGetValue("Default" + defaultTypeId, out v) ? new ElementId(int.Parse(v)) : ElementId.InvalidElementId;
        }

        /// <summary>The model's CentralPath attribute; null when the model is not workshared.</summary>
        public ModelPath GetWorksharingCentralModelPath()
        {
            string v;
            return ModelAttributes.TryGetValue("CentralPath", out v) ? new ModelPath(v) : null;
        }

        /// <summary>
        /// Loads a family file (a model file holding a Family and its symbols) into this model with new ids;
        /// false when a family of the file's name is already loaded.
        /// </summary>
        public bool LoadFamily(string filename)
        {
            CheckModifiable();
            string name = Path.GetFileNameWithoutExtension(filename);
            if (Elements.Values.OfType<Family>().Any(f => f.Name == name)) return false;
            Document source = ModelFile.Load(Application, filename);
            Dictionary<string, string> newIds = new Dictionary<string, string>();
            int next = Elements.Count == 0 ? 1 : Elements.Keys.Max() + 1;
            foreach (Element e in source.Elements.Values)
                newIds[e.Id.IntegerValue.ToString()] = (next++).ToString();
            foreach (Element e in source.Elements.Values)
            {
                foreach (string link in new[] { "Family", "Type" })
                {
                    if (e.Attributes.ContainsKey(link) && newIds.ContainsKey(e.Attributes[link]))
                        e.Attributes[link] = newIds[e.Attributes[link]];
                }
                if (e is Family && e.GetAttribute("Name") == null) e.Attributes["Name"] = name;
                e.Id = new ElementId(int.Parse(newIds[e.Id.IntegerValue.ToString()]));
                e.Document = this;
                if (e.GetAttribute("Category") != null)
                    Settings.Categories.Add(e.GetAttribute("Category"), source.Settings.Categories.BuiltIns.Where(b => b.Key.Name == e.GetAttribute("Category")).Select(b => (BuiltInCategory?)b.Value).FirstOrDefault());
                Elements.Add(e.Id.IntegerValue, e);
            }
            return true;
        }

        internal Parameter AddParameter(Element e, Definition definition, StorageType storageType, object value, bool readOnly)
        {
            Parameter p = new Parameter(e, definition, storageType, value, readOnly);
            e.ParameterList.Add(p);
            return p;
        }

        // ---- family editor (FamilyManager.cs, Units.cs) ----

        /// <summary>The family parameters and types; null when the document is not a family.</summary>
        public FamilyManager FamilyManager { get { return IsFamilyDocument ? new FamilyManager(this) : null; } }

        /// <summary>The family element of a family document (the first element of class Family).</summary>
        public Family OwnerFamily { get { return IsFamilyDocument ? Elements.Values.OfType<Family>().FirstOrDefault() : null; } }

        public Units GetUnits()
        {
            string units;
            return new Units(ModelAttributes.TryGetValue("DisplayUnits", out units) ? units : null);
        }
    }

    public class Settings
    {
        internal Settings() { Categories = new Categories(); }
        public Categories Categories { get; private set; }
    }

    /// <summary>The categories declared in the model file or named by its elements.</summary>
    public class Categories : IEnumerable<Category>
    {
        internal readonly List<Category> List = new List<Category>();
        internal readonly Dictionary<Category, BuiltInCategory> BuiltIns = new Dictionary<Category, BuiltInCategory>();

        public Category this[BuiltInCategory categoryId]
        {
            get { return List.FirstOrDefault(c => c.Id.IntegerValue == (int)categoryId); }
        }

        public Category this[string name] { get { return FindByName(name); } }

        public int Size { get { return List.Count; } }

        public IEnumerator<Category> GetEnumerator() { return List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal Category FindByName(string name)
        {
            return name == null ? null : List.FirstOrDefault(c => c.Name == name);
        }

        internal Category Add(string name, BuiltInCategory? builtIn)
        {
            Category c = FindByName(name);
            if (c != null) return c;
            // A category that is not built in gets an id of its own below the built-in ones.
            c = new Category(name, new ElementId(builtIn.HasValue ? (int)builtIn.Value : -100000 - List.Count));
            List.Add(c);
            if (builtIn.HasValue) BuiltIns[c] = builtIn.Value;
            return c;
        }
    }

    public class PhaseArray : IEnumerable
    {
        private readonly List<Phase> _phases;
        internal PhaseArray(IEnumerable<Phase> phases) { _phases = phases.ToList(); }
        public int Size { get { return _phases.Count; } }
        public bool IsEmpty { get { return _phases.Count == 0; } }
        public Phase this[int index] { get { return _phases[index]; } }
        public IEnumerator GetEnumerator() { return _phases.GetEnumerator(); }
    }

    public class ElementSet : IEnumerable
    {
        private readonly List<Element> _elements = new List<Element>();
        public int Size { get { return _elements.Count; } }
        public bool IsEmpty { get { return _elements.Count == 0; } }
        public bool Insert(Element element)
        {
            if (_elements.Contains(element)) return false;
            _elements.Add(element);
            return true;
        }
        public bool Contains(Element element) { return _elements.Contains(element); }
        public void Clear() { _elements.Clear(); }
        public IEnumerator GetEnumerator() { return _elements.GetEnumerator(); }
    }

    /// <summary>The element a pick points at.</summary>
    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; private set; }
    }
}
