/*
 * Wraps one Revit model, holding both its database document and a UI document. It answers queries
 * for elements, phases, materials and paths, shows elements in the UI, loads families and deletes
 * elements. Each instance builds its own Create and Selection helpers, which share this wrapper.
 * Element queries run a fresh filtered element collector on every read and wrap each result
 * through Element.GetElementFromAutodeskType. get_Elements first maps a wrapper type to a Revit
 * class, then narrows the results by runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
namespace RevitUtils
{
    public class Document
    {
        /// <summary>
        /// Both document fields always refer to the same model: the first constructor takes the
        /// database document from the UI document, and the second builds a UI document around the
        /// database one.
        /// </summary>
        private UIDocument _uiDocument;
        private Autodesk.Revit.DB.Document _document;
        private Create _create;
        private Selection _selection;
        public Document(UIDocument doc)
        {
           _uiDocument = doc;
            _document = doc.Document;
            // The two document fields are assigned first, so Create and Selection, which receive
            // this wrapper, can already reach the model through it.
            _create = new Create(this);
            _selection = new Selection(this);
        }

        public Document(Autodesk.Revit.DB.Document doc)
        {
            // Builds a UIDocument around the database document so that RevitDoc, ShowElements and
            // Delete also work for documents reached without a UI, such as those listed by
            // Application.Documents.
            _uiDocument = new UIDocument(doc);          
            _document = doc;
           _create = new Create(this);
            _selection = new Selection(this);
        }
        
        public Create Create
        {
            get { return this._create; }
        }

        public Selection Selection
        {
            get { return this._selection; }
          
        }

        public View ActiveView
        {
            get
            {
                // A document without an active view gives null here rather than a wrapper around
                // null.
                if (_document.ActiveView == null)
                    return null;

                return new View(_document.ActiveView);
            }
        }

        public string WorksharingCentralFilename
        {
            get
            {
                // When the document reports no central model path, null is returned; otherwise the
                // path is fetched a second time and converted to the user-visible form.
                if (_uiDocument.Document.GetWorksharingCentralModelPath() == null)
                    return null;

                return Autodesk.Revit.DB.ModelPathUtils.ConvertModelPathToUserVisiblePath(_uiDocument.Document.GetWorksharingCentralModelPath());
            }
        }
        /// <summary>
        /// Gets a list of all Elements within the current Document, including ElementTypes.
        /// </summary>
        /// <returns>List of Elements</returns>
        public List<Element> Elements
        {
            get
            {
                List<Element> el = new List<Element>();

                // Non-type elements are added first and element types second, so all instances
                // come before all types in the list. Every read re-runs both collectors and builds
                // new wrappers.
                foreach (Autodesk.Revit.DB.Element e in ((new Autodesk.Revit.DB.FilteredElementCollector(_document)).WhereElementIsNotElementType().ToElements()).ToList<Autodesk.Revit.DB.Element>())
                {
                    el.Add(Element.GetElementFromAutodeskType(e));
                }

                foreach (Autodesk.Revit.DB.Element e2 in ((new Autodesk.Revit.DB.FilteredElementCollector(_document)).WhereElementIsElementType().ToElements()).ToList<Autodesk.Revit.DB.Element>())
                {
                    el.Add(Element.GetElementFromAutodeskType(e2));
                }

                return el;
            }
        }

        public List<Phase> Phases
        {
            get
            {
                List<Phase> phases = new List<Phase>();

                foreach(Autodesk.Revit.DB.Phase p in this._document.Phases)
                {
                    phases.Add(new Phase(p));
                }
                return phases;
            }
        }

        public string PathName
        {
            get { return this._document.PathName; }
        }

        public void ShowElements(ElementId id)
        {
            // Rebuilds a Revit ElementId from the library id's Value, so the id must name an
            // element of this model.
            Autodesk.Revit.DB.ElementId eId = new Autodesk.Revit.DB.ElementId(id.Value);
            this._uiDocument.ShowElements(eId);
        }

        public void ShowElements(List<Element> elementList)
        {
            // Puts every wrapped Revit element into one ElementSet so the UI shows them all in a
            // single call; an empty list gives an empty set.
            Autodesk.Revit.DB.ElementSet es = new Autodesk.Revit.DB.ElementSet();
            foreach (Element elem in elementList)
            {
                es.Insert(elem.RevitElement);
            }
            this._uiDocument.ShowElements(es);
        }

        public bool LoadFamily(string path)
        {
            // Returns Revit's result unchanged; loading changes the model, so an open transaction
            // is needed.
            return this._document.LoadFamily(path);
        }
        public void Delete(Element e)
        {
            // Deletes by id through the UI document's database document, the same model as
            // _document. It needs an open transaction and, unlike DeleteMaterial, lets any
            // exception reach the caller.
            this._uiDocument.Document.Delete(e.RevitElement.Id);
        }
        public List<Element> get_Elements(System.Type elementType)
        {
            // Holds the Revit class passed to the collector's class filter. Several wrappers share
            // one class: Room and Space map to SpatialElement; RoomTag, AreaTag and SpaceTag map
            // to SpatialElementTag; AnnotationSymbol and FamilyInstance map to FamilyInstance;
            // Ceiling and CeilingAndFloor map to CeilingAndFloor. The loop below tells them apart.
            // Only the wrapper types listed here are mapped.
            System.Type type = null;

            if (elementType == typeof(TextNote))
            {
                type = typeof(Autodesk.Revit.DB.TextNote);
            }
            else if (elementType == typeof(ViewSection))
            {
                type = typeof(Autodesk.Revit.DB.ViewSection);
            }
            else if (elementType == typeof(ViewSheet))
            {
                type = typeof(Autodesk.Revit.DB.ViewSheet);
            }
            else if (elementType == typeof(ViewPlan))
            {
                type = typeof(Autodesk.Revit.DB.ViewPlan);
            }
            else if (elementType == typeof(Family))
            {
                type = typeof(Autodesk.Revit.DB.Family);
            }
            else if (elementType == typeof(AnnotationSymbol))
            {
                type = typeof(Autodesk.Revit.DB.FamilyInstance);
            }
            else if (elementType == typeof(Room))
            {
                type = typeof(Autodesk.Revit.DB.SpatialElement);
            }
            else if (elementType == typeof(RoomTag))
            {
                type = typeof(Autodesk.Revit.DB.SpatialElementTag);

            }
            else if (elementType == typeof(View))
            {
                type = typeof(Autodesk.Revit.DB.View);

            }
            else if (elementType == typeof(AreaTag))
            {
                // Area tags share the spatial element tag class, so the loop below tells them
                // apart by runtime type.
                type = typeof(Autodesk.Revit.DB.SpatialElementTag);
            }
            else if (elementType == typeof(FamilyInstance))
            {
                type = typeof(Autodesk.Revit.DB.FamilyInstance);
            }
            else if (elementType == typeof(Wall))
            {
                type = typeof(Autodesk.Revit.DB.Wall);
            }
            else if (elementType == typeof(Level))
            {
                type = typeof(Autodesk.Revit.DB.Level);
            }
            else if (elementType == typeof(Space))
            {
                type = typeof(Autodesk.Revit.DB.SpatialElement);
            }
            else if (elementType == typeof(Phase))
            {
                type = typeof(Autodesk.Revit.DB.Phase);
            }
            else if (elementType == typeof(SpaceTag))
            {
                type = typeof(Autodesk.Revit.DB.SpatialElementTag);
            }
            else if (elementType == typeof(Pipe))
            {
                type = typeof(Autodesk.Revit.DB.Plumbing.Pipe);
            }
            else if (elementType == typeof(Duct))
            {
                type = typeof(Autodesk.Revit.DB.Mechanical.Duct);
            }
            else if (elementType == typeof(RebarCoverType))
            {
                type = typeof(Autodesk.Revit.DB.Structure.RebarCoverType);
            }
            else if (elementType == typeof(Truss))
            {
                type = typeof(Autodesk.Revit.DB.Structure.Truss);
            }
            else if (elementType == typeof(Floor))
            {
                type = typeof(Autodesk.Revit.DB.Floor);
            }
            else if (elementType == typeof(CeilingAndFloor))
            {
                type = typeof(Autodesk.Revit.DB.CeilingAndFloor);
            }
            else if(elementType == typeof(Conduit))
            {
                type = typeof(Autodesk.Revit.DB.Electrical.Conduit);
            }
            else if(elementType == typeof(Ceiling))
            {
                // Ceiling maps to the same Revit class as CeilingAndFloor. Because it is not
                // exempted in the final test, it keeps only elements whose runtime class is
                // exactly Autodesk.Revit.DB.CeilingAndFloor, whereas a CeilingAndFloor request
                // also keeps subclasses.
                type = typeof(Autodesk.Revit.DB.CeilingAndFloor);
            }
            else if(elementType == typeof(Instance))
            {
                // Instance requests go through their own branch in the loop, which wraps each
                // result as Instance without the exact-type test.
                type = typeof(Autodesk.Revit.DB.Instance);
            }
            else if (elementType == typeof(Element))
            {
                type = typeof(Autodesk.Revit.DB.Element);
            }

            List<Element> elements = new List<Element>();
            // Makes one lazy pass over the model filtered by the mapped class; for each element,
            // the branches below decide whether it is kept and how it is wrapped.
            FilteredElementIterator iterator = new FilteredElementCollector(_document).OfClass(type).GetElementIterator();
            while (iterator.MoveNext())
            {

                // Only the branch for the requested type runs. It keeps elements of the named
                // Revit class or a subclass, then continues, so these six kinds never reach the
                // exact-type test at the end.
                if (elementType == typeof(Room))
                {
                    if (iterator.Current is Autodesk.Revit.DB.Architecture.Room)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.Architecture.Room));
                    }
                    continue;
                }
                if (elementType == typeof(Space))
                {
                    if (iterator.Current is Autodesk.Revit.DB.Mechanical.Space)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.Mechanical.Space));
                    }
                    continue;
                }
                if (elementType == typeof(RoomTag))
                {
                    if (iterator.Current is Autodesk.Revit.DB.Architecture.RoomTag)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.Architecture.RoomTag));
                    }
                    continue;
                }
                if (elementType == typeof(AreaTag))
                {
                    if (iterator.Current is Autodesk.Revit.DB.AreaTag)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.AreaTag));
                    }
                    continue;
                }
                if (elementType == typeof(SpaceTag))
                {
                    if (iterator.Current is Autodesk.Revit.DB.Mechanical.SpaceTag)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.Mechanical.SpaceTag));
                    }
                    continue;
                }
                if (elementType == typeof(AnnotationSymbol))
                {
                    if (iterator.Current is Autodesk.Revit.DB.AnnotationSymbol)
                    {
                        elements.Add(Element.GetElementFromAutodeskType(iterator.Current as Autodesk.Revit.DB.AnnotationSymbol));
                    }
                    continue;
                }
                if (elementType == typeof(Instance))
                {
                    // Every result is wrapped directly as Instance, bypassing
                    // GetElementFromAutodeskType, so callers get the Instance wrapper whatever the
                    // element's concrete class.
                    elements.Add(new Instance(iterator.Current as Autodesk.Revit.DB.Instance));
                    continue;
                }
                // Exact type match, so each kind keeps apart from its subclasses; asking for
                // generic elements or the ceiling and floor base type keeps every element the
                // class filter let through.
                if (iterator.Current.GetType() == type || elementType == typeof(Element) || elementType == typeof(CeilingAndFloor))
                {
                    // Example: asking for Wall collects Autodesk.Revit.DB.Wall elements and keeps
                    // one only when GetType() equals that class exactly; the wrapper returned is
                    // whatever GetElementFromAutodeskType builds for it.
                    elements.Add(Element.GetElementFromAutodeskType(iterator.Current));
                }
            }
            return elements;
        }

        public Element get_Element(ElementId id)
        {
            // Converts the library id by Value; GetElement gives null for an id with no element in
            // this model, and that null is passed to the factory as it is.
            Autodesk.Revit.DB.ElementId eid = new Autodesk.Revit.DB.ElementId(id.Value);
            return Element.GetElementFromAutodeskType(this._document.GetElement(eid));
         }
        public UIDocument RevitDoc
        {
            get { return this._uiDocument; }
        }

        public List<Element> GetMaterials()
        {
            List<Element> materials = new List<Element>();
            // Collects every Material element and wraps each as a plain Element, not through the
            // factory, so only the base wrapper's members are available.
            foreach(Autodesk.Revit.DB.Material material in new FilteredElementCollector(this._document)
                .OfClass(typeof(Autodesk.Revit.DB.Material)).ToElements())
            {
                
                materials.Add(new Element(material));
            }
            return materials;
        }                

        public List<string> MaterialNames
        {
            get
            {

                // Any exception while collecting or naming materials is swallowed and an empty
                // list is returned, the same result as a model with no materials.
                try
                {
                    List<string> mats = new List<string>();
                    foreach (Element e in this.GetMaterials())
                    {
                        mats.Add(e.Name);
                    }
                    return mats;
                }
                catch {
                    return new List<string>();
                }

            }
        }       
       

       
        public void DeleteMaterial(string materialName)
        {
            try
            {
                // Matches names exactly and case-sensitively and deletes only the first match;
                // with no match nothing changes. Deletion needs an open transaction, and any
                // exception, including one from Delete, is swallowed.
                IEnumerable<Autodesk.Revit.DB.Element> elems = new FilteredElementCollector(this._document)
                    .OfClass(typeof(Autodesk.Revit.DB.Material)).ToElements().Where(c => c.Name == materialName);

                Autodesk.Revit.DB.Element material = elems.FirstOrDefault();
                if (material != null)
                    this.RevitDoc.Document.Delete(material.Id);
            }
            catch { }
        }
    }

}
