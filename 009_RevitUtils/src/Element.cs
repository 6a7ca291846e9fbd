using System.Collections.Generic;
using System.Linq;

namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit element; the factory below returns the wrapper of the element's own kind.
    /// </summary>
    public class Element : RevitUtilsObject
    {
        protected Autodesk.Revit.DB.Element _element;

        public Element(Autodesk.Revit.DB.Element e)
        {
            _element = e;
        }

        public Autodesk.Revit.DB.Element RevitElement
        {
            get { return _element; }
        }

        public int Id
        {
            get { return _element.Id.IntegerValue; }
        }

        /// <summary>
        /// Setting the name needs an open transaction.
        /// </summary>
        public string Name
        {
            get { return _element.Name; }
            set { _element.Name = value; }
        }

        public Category Category
        {
            get
            {
                if (_element.Category == null) return null;
                return new Category(_element.Category);
            }
        }

        public Document Document
        {
            get { return new Document(_element.Document); }
        }

        /// <summary>
        /// Null when the element is on no level.
        /// </summary>
        public Level Level
        {
            get
            {
                Autodesk.Revit.DB.Element level = _element.Document.GetElement(_element.LevelId);
                if (level == null) return null;
                return new Level(level);
            }
        }

        /// <summary>
        /// Null unless the element is placed by a point.
        /// </summary>
        public LocationPoint Location
        {
            get
            {
                Autodesk.Revit.DB.LocationPoint lp = _element.Location as Autodesk.Revit.DB.LocationPoint;
                if (lp == null) return null;
                return new LocationPoint(lp.Point);
            }
        }

        public List<Parameter> Parameters
        {
            get { return _element.Parameters.Select(p => new Parameter(p)).ToList(); }
        }

        /// <summary>
        /// The get_Parameter overloads return null when the element has no such parameter.
        /// </summary>
        public Parameter get_Parameter(string name)
        {
            return Wrap(_element.LookupParameter(name));
        }

        public Parameter get_Parameter(int builtInParameter)
        {
            return Wrap(_element.get_Parameter((Autodesk.Revit.DB.BuiltInParameter)builtInParameter));
        }

        public Parameter get_Parameter(Autodesk.Revit.DB.BuiltInParameter builtInParameter)
        {
            return Wrap(_element.get_Parameter(builtInParameter));
        }

        private static Parameter Wrap(Autodesk.Revit.DB.Parameter p)
        {
            if (p == null) return null;
            return new Parameter(p);
        }

        /// <summary>
        /// The element's type as a Symbol wrapper, or null when it has none.
        /// </summary>
        public Symbol ObjectType
        {
            get
            {
                Autodesk.Revit.DB.Element type = _element.Document.GetElement(_element.GetTypeId());
                if (type == null) return null;
                return Symbol.GetSymbolFromAutodeskType(type);
            }
        }

        /// <summary>
        /// The name of the element's type (for a link instance, the linked file); empty when it has no type.
        /// </summary>
        public string ObjectTypeName
        {
            get
            {
                Autodesk.Revit.DB.Element type = _element.Document.GetElement(_element.GetTypeId());
                if (type == null) return string.Empty;
                return type.Name;
            }
        }

        /// <summary>
        /// The types the element could take: every type of the same class as its own.
        /// </summary>
        public List<Element> SimilarObjectTypes
        {
            get
            {
                Autodesk.Revit.DB.Element type = _element.Document.GetElement(_element.GetTypeId());
                List<Element> types = new List<Element>();
                if (type == null) return types;
                foreach (Autodesk.Revit.DB.Element t in new Autodesk.Revit.DB.FilteredElementCollector(_element.Document).OfClass(type.GetType()))
                {
                    if (t.GetType() == type.GetType())
                        types.Add(GetElementFromAutodeskType(t));
                }
                return types;
            }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns the wrapper of the element's own kind, tested from the most specific Revit class
        /// down; null gives null and unknown kinds get a plain Element.
        /// </summary>
        public static Element GetElementFromAutodeskType(Autodesk.Revit.DB.Element e)
        {
            if (e == null) return null;
            if (e is Autodesk.Revit.DB.Architecture.Room) return new Room(e);
            if (e is Autodesk.Revit.DB.Architecture.RoomTag) return new RoomTag(e);
            if (e is Autodesk.Revit.DB.Mechanical.Space) return new Space(e);
            if (e is Autodesk.Revit.DB.Mechanical.SpaceTag) return new SpaceTag(e);
            if (e is Autodesk.Revit.DB.Area) return new Area(e);
            if (e is Autodesk.Revit.DB.AreaTag) return new AreaTag(e);
            if (e is Autodesk.Revit.DB.IndependentTag) return new IndependentTag(e);
            if (e is Autodesk.Revit.DB.AnnotationSymbol) return new AnnotationSymbol(e);
            if (e is Autodesk.Revit.DB.FamilyInstance) return new FamilyInstance(e);
            if (e is Autodesk.Revit.DB.Instance) return new Instance(e);
            if (e is Autodesk.Revit.DB.TextNote) return new TextNote(e);
            if (e is Autodesk.Revit.DB.TextNoteType) return new TextNoteType(e);
            if (e is Autodesk.Revit.DB.ViewSheet) return new ViewSheet(e);
            if (e is Autodesk.Revit.DB.ViewPlan) return new ViewPlan(e);
            if (e is Autodesk.Revit.DB.ViewSection) return new ViewSection(e);
            if (e is Autodesk.Revit.DB.View) return new View(e);
            if (e is Autodesk.Revit.DB.Level) return new Level(e);
            if (e is Autodesk.Revit.DB.Phase) return new Phase(e);
            if (e is Autodesk.Revit.DB.Family) return new Family(e);
            if (e is Autodesk.Revit.DB.Wall) return new Wall(e);
            if (e is Autodesk.Revit.DB.Floor) return new Floor(e);
            if (e is Autodesk.Revit.DB.Ceiling) return new Ceiling(e);
            if (e is Autodesk.Revit.DB.CeilingAndFloor) return new CeilingAndFloor(e);
            if (e is Autodesk.Revit.DB.Plumbing.Pipe) return new Pipe(e);
            if (e is Autodesk.Revit.DB.Mechanical.Duct) return new Duct(e);
            if (e is Autodesk.Revit.DB.Electrical.Conduit) return new Conduit(e);
            if (e is Autodesk.Revit.DB.Structure.Truss) return new Truss(e);
            if (e is Autodesk.Revit.DB.Structure.RebarCoverType) return new RebarCoverType(e);
            return new Element(e);
        }

        /// <summary>
        /// The names of the element's materials, each once.
        /// </summary>
        public List<string> Materials
        {
            get
            {
                return _element.GetMaterialIds(false).Select(id => _element.Document.GetElement(id).Name).ToList();
            }
        }

        /// <summary>
        /// Null when the element has no extent.
        /// </summary>
        public BoundingBoxXYZ BoundingBox
        {
            get
            {
                Autodesk.Revit.DB.BoundingBoxXYZ box = _element.get_BoundingBox(null);
                if (box == null) return null;
                BoundingBoxXYZ boundingBox = new BoundingBoxXYZ();
                boundingBox.Min = new XYZ(box.Min);
                boundingBox.Max = new XYZ(box.Max);
                return boundingBox;
            }
        }

        /// <summary>
        /// The material name of each layer of the element's type, from the exterior (top) side; empty
        /// when the type has no layers.
        /// </summary>
        protected List<string> GetCompoundStructureLayers()
        {
            List<string> layers = new List<string>();
            Autodesk.Revit.DB.HostObjAttributes type = _element.Document.GetElement(_element.GetTypeId()) as Autodesk.Revit.DB.HostObjAttributes;
            Autodesk.Revit.DB.CompoundStructure structure = type == null ? null : type.GetCompoundStructure();
            if (structure == null) return layers;
            foreach (Autodesk.Revit.DB.CompoundStructureLayer layer in structure.GetLayers())
            {
                Autodesk.Revit.DB.Element material = _element.Document.GetElement(layer.MaterialId);
                if (material != null) layers.Add(material.Name);
            }
            return layers;
        }

        /// <summary>
        /// The kind of view; the element must be a view.
        /// </summary>
        public Autodesk.Revit.DB.ViewType ViewType
        {
            get { return ((Autodesk.Revit.DB.View)_element).ViewType; }
        }
    }
}
