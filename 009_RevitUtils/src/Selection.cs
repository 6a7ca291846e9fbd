/*
 * Reads a document's current selection and lets the user pick elements interactively, returning
 * RevitUtils wrappers. The constructor stores the UI document, its selection and the selected ids
 * in static fields, so building a newer Selection replaces the state that every instance reads.
 * PickOne and WindowSelect build a CustomSelFilter from the requested wrapper types, which
 * ConvertType turns into Revit API types, or from AvailableTypes when no types are given. A user
 * cancel becomes a false result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;

namespace RevitUtils
{
    public class Selection
    {
        private static Document _document;
        private static Autodesk.Revit.UI.UIDocument _uiDocument;
        private static Autodesk.Revit.UI.Selection.Selection _sel;
        /// <summary>
        /// Holds the ids taken from the selection when the constructor ran. Elements, IsEmpty,
        /// Clear and Add all work on this collection.
        /// </summary>
        private static ICollection<Autodesk.Revit.DB.ElementId> _selIds;

        public Selection(Document doc)
        {
            _document = doc;
            _uiDocument = _document.RevitDoc;
            _sel = _uiDocument.Selection;
            _selIds = _sel.GetElementIds();
        }

        /// <summary>
        /// Default whitelist used when the caller names no types. Matching is by exact runtime
        /// type, so element classes that are not listed cannot be picked this way.
        /// </summary>
        private static readonly Type[] AvailableTypes = {
                                                            typeof (Autodesk.Revit.DB.TextNote),
                                                            typeof (Autodesk.Revit.DB.AnnotationSymbol),
                                                            typeof (Autodesk.Revit.DB.Architecture.Room),
                                                            typeof (Autodesk.Revit.DB.Architecture.RoomTag),
                                                            typeof (Autodesk.Revit.DB.AreaTag),
                                                            typeof(Autodesk.Revit.DB.FamilyInstance),
                                                            typeof (Autodesk.Revit.DB.Wall),
                                                            typeof(Autodesk.Revit.DB.Mechanical.Space),
                                                            typeof (Autodesk.Revit.DB.Mechanical.SpaceTag),
                                                            typeof (Autodesk.Revit.DB.Plumbing.Pipe),
                                                            typeof (Autodesk.Revit.DB.Mechanical.Duct),
                                                            typeof (Autodesk.Revit.DB.Structure.Truss),
                                                            typeof (Autodesk.Revit.DB.Electrical.Conduit)
                                                        };

        /// <summary>
        /// Builds a new list on every read. Each stored id is resolved in the UI document's
        /// document and wrapped, in the collection's order.
        /// </summary>
        public List<Element> Elements
        {
            get
            {
                List<Element> ret = new List<Element>();
                foreach (Autodesk.Revit.DB.ElementId id in _selIds)
                {
                    Autodesk.Revit.DB.Element e = _uiDocument.Document.GetElement(id);
                    ret.Add(global::RevitUtils.Element.GetElementFromAutodeskType(e));
                }

                return ret;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return _selIds.Count == 0;
            }
        }

        /// <summary>
        /// Clear and Add change the stored id collection, so later reads of Elements and IsEmpty
        /// see the change.
        /// </summary>
        public void Clear()
        {
            _selIds.Clear();
        }

        public void Add(Element e)
        {
            _selIds.Add(e.RevitElement.Id);
        }

        /// <summary>
        /// Maps a RevitUtils wrapper type to the Revit API type it wraps. This is needed because
        /// inside this namespace unqualified names resolve to the wrappers; for example,
        /// typeof(Room) becomes Autodesk.Revit.DB.Architecture.Room. A type with no match, such as
        /// a Revit API type passed in directly, is returned unchanged.
        /// </summary>
        private static Type ConvertType(Type type)
        {
            if (type == typeof(TextNote)) return typeof(Autodesk.Revit.DB.TextNote);
            if (type == typeof(ViewSection)) return typeof(Autodesk.Revit.DB.ViewSection);
            if (type == typeof(ViewPlan)) return typeof(Autodesk.Revit.DB.ViewPlan);
            if (type == typeof(ViewSheet)) return typeof(Autodesk.Revit.DB.ViewSheet);
            if (type == typeof(Family)) return typeof(Autodesk.Revit.DB.Family);
            if (type == typeof(AnnotationSymbol)) return typeof(Autodesk.Revit.DB.AnnotationSymbol);
            if (type == typeof(Room)) return typeof(Autodesk.Revit.DB.Architecture.Room);
            if (type == typeof(RoomTag)) return typeof(Autodesk.Revit.DB.Architecture.RoomTag);
            if (type == typeof(View)) return typeof(Autodesk.Revit.DB.View);
            if (type == typeof(AreaTag)) return typeof(Autodesk.Revit.DB.AreaTag);
            if (type == typeof(FamilyInstance)) return typeof(Autodesk.Revit.DB.FamilyInstance);
            if (type == typeof(Wall)) return typeof(Autodesk.Revit.DB.Wall);
            if (type == typeof(Level)) return typeof(Autodesk.Revit.DB.Level);
            if (type == typeof(Space)) return typeof(Autodesk.Revit.DB.Mechanical.Space);
            if (type == typeof(Phase)) return typeof(Autodesk.Revit.DB.Phase);
            if (type == typeof(SpaceTag)) return typeof(Autodesk.Revit.DB.Mechanical.SpaceTag);
            if (type == typeof(Pipe)) return typeof(Autodesk.Revit.DB.Plumbing.Pipe);
            if (type == typeof(Duct)) return typeof(Autodesk.Revit.DB.Mechanical.Duct);
            if (type == typeof(RebarCoverType)) return typeof(Autodesk.Revit.DB.Structure.RebarCoverType);
            if (type == typeof(Truss)) return typeof(Autodesk.Revit.DB.Structure.Truss);
            if (type == typeof(Floor)) return typeof(Autodesk.Revit.DB.Floor);
            if (type == typeof(CeilingAndFloor)) return typeof(Autodesk.Revit.DB.CeilingAndFloor);
            if (type == typeof(Ceiling)) return typeof(Autodesk.Revit.DB.Ceiling);
            if (type == typeof(Conduit)) return typeof(Autodesk.Revit.DB.Electrical.Conduit);
            if (type == typeof(Instance)) return typeof(Autodesk.Revit.DB.Instance);
            return type;
        }

        /// <summary>
        /// Prompts the user for a single element. Returns true with the wrapped element when one is
        /// picked, and false with null when the user cancels or no reference comes back.
        /// </summary>
        public bool PickOne(out Element selectedElement, params Type[] allowedTypes)
        {
            Autodesk.Revit.DB.Reference r = null;
            try
            {
                CustomSelFilter csf;
                // With no types given, the default list applies. Otherwise each type is converted
                // first, so PickOne(out e, typeof(TextNote)) allows only
                // Autodesk.Revit.DB.TextNote elements.
                if (allowedTypes == null || allowedTypes.Length == 0)
                {
                    csf = new CustomSelFilter(AvailableTypes);
                }
                else
                {
                    csf = new CustomSelFilter(allowedTypes.Select(c => ConvertType(c)).ToArray());
                }
                r = _document.RevitDoc.Selection.PickObject(Autodesk.Revit.UI.Selection.ObjectType.Element, csf);
            }
            catch (Exception e)
            {
                // A cancel is recognised by the word CANCEL appearing anywhere in the exception
                // message, in any letter case. Every other exception is rethrown unchanged.
                if (e.Message.ToUpper().Contains("CANCEL"))
                {
                    selectedElement = null;
                    return false;
                }
                throw;
            }
            if (r != null)
            {
                Autodesk.Revit.DB.Element e = _document.RevitDoc.Document.GetElement(r);
                selectedElement = Element.GetElementFromAutodeskType(e);
                return true;
            }

            selectedElement = null;
            return false;
        }

        /// <summary>
        /// Prompts the user for a rectangle and wraps every element inside it that the filter
        /// allows. Returns true only when at least one element came back. An empty pick leaves an
        /// empty list and returns false; a cancel leaves null and returns false.
        /// </summary>
        public bool WindowSelect(out List<Element> selectedElements, params Type[] allowedTypes)
        {
            selectedElements = null;
            try
            {
                CustomSelFilter csf;
                if (allowedTypes == null || allowedTypes.Length == 0)
                {
                    csf = new CustomSelFilter(AvailableTypes);
                }
                else
                {
                    csf = new CustomSelFilter(allowedTypes.Select(c => ConvertType(c)).ToArray());
                }
                IList<Autodesk.Revit.DB.Element> revitelements =
                    _document.RevitDoc.Selection.PickElementsByRectangle(csf);
                selectedElements = revitelements.Select(c => global::RevitUtils.Element.GetElementFromAutodeskType(c)).ToList();
            }
            catch (Exception e)
            {
                if (e.Message.ToUpper().Contains("CANCEL"))
                {
                    selectedElements = null;
                    return false;
                }
                throw;
            }
            if (selectedElements != null)
            {
                return selectedElements.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Selection filter that accepts an element only when its runtime type equals one of the
        /// whitelisted types, so a class derived from a listed type is rejected. An empty whitelist
        /// would accept everything, but both pick methods always pass at least one type. References
        /// are never filtered out.
        /// </summary>
        private class CustomSelFilter : ISelectionFilter
        {
            private List<Type> _whiteList;

            public CustomSelFilter(params Type[] whitelisted)
            {
                _whiteList = new List<Type>(whitelisted);
            }

            public bool AllowElement(Autodesk.Revit.DB.Element e)
            {
                return _whiteList.Count == 0 || _whiteList.Contains(e.GetType());
            }

            public bool AllowReference(Autodesk.Revit.DB.Reference reference, Autodesk.Revit.DB.XYZ position)
            {
                return true;
            }
        }
    }
}
