// Stand-in for the host API's element collector (Autodesk.Revit.DB.FilteredElementCollector): filters the
// document's elements (in id order) when it is read; a view collector keeps the elements shown in the view
// (owned by it, or listing it in their Views attribute).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private readonly Document _document;
        private readonly List<Func<Element, bool>> _filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document)
        {
            _document = document;
        }

        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            if (!IsViewValidForElementIteration(document, viewId))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The view " + viewId + " cannot be iterated.");
            _filters.Add(e => IsInView(e, viewId));
        }

        /// <summary>
        /// An empty id collection is accepted here and simply matches nothing, unlike the host
        /// constructor, which throws an ArgumentException for an empty collection.
        /// </summary>
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            HashSet<ElementId> ids = new HashSet<ElementId>(elementIds);
            _filters.Add(e => ids.Contains(e.Id));
        }

        /// <summary>A view can be iterated unless it is a schedule or a template.</summary>
        public static bool IsViewValidForElementIteration(Document document, ElementId viewId)
        {
            View view = document.GetElement(viewId) as View;
            return view != null && view.ViewType != ViewType.Schedule && !view.IsTemplate;
        }

        private static bool IsInView(Element e, ElementId viewId)
        {
            string views = e.GetAttribute("Views");
            return e.OwnerViewId == viewId
                || (views != null && views.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Contains(viewId.IntegerValue.ToString()));
        }

        public FilteredElementCollector OfClass(Type type)
        {
            _filters.Add(e => type.IsInstanceOfType(e));
            return this;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            return OfCategoryId(new ElementId(category));
        }

        public FilteredElementCollector OfCategoryId(ElementId categoryId)
        {
            _filters.Add(e => e.Category != null && e.Category.Id == categoryId);
            return this;
        }

        public FilteredElementCollector WhereElementIsElementType()
        {
            _filters.Add(e => e is ElementType);
            return this;
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            _filters.Add(e => !(e is ElementType));
            return this;
        }

        public FilteredElementCollector OwnedByView(ElementId viewId)
        {
            _filters.Add(e => e.OwnerViewId == viewId);
            return this;
        }

        /// <summary>
        /// No filter is required before reading in this stub, so a collector with nothing added
        /// returns every element of the document; the host collector instead throws an
        /// InvalidOperationException when elements are extracted or iterated without any filter
        /// applied.
        /// </summary>
        private IEnumerable<Element> Matching()
        {
            return _document.Elements.Values.Where(e => _filters.All(f => f(e))).ToList();
        }

        public IList<Element> ToElements() { return Matching().ToList(); }
        public ICollection<ElementId> ToElementIds() { return Matching().Select(e => e.Id).ToList(); }
        public Element FirstElement() { return Matching().FirstOrDefault(); }
        public ElementId FirstElementId() { Element e = FirstElement(); return e == null ? ElementId.InvalidElementId : e.Id; }
        public int GetElementCount() { return Matching().Count(); }
        public FilteredElementIterator GetElementIterator() { return new FilteredElementIterator(Matching().GetEnumerator()); }
        public IEnumerator<Element> GetEnumerator() { return Matching().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            _filters.Add(filter.PassesElement);
            return this;
        }
    }

    public class FilteredElementIterator : IEnumerator<Element>
    {
        private readonly IEnumerator<Element> _e;
        internal FilteredElementIterator(IEnumerator<Element> e) { _e = e; }
        public Element Current { get { return _e.Current; } }
        object IEnumerator.Current { get { return _e.Current; } }
        public bool MoveNext() { return _e.MoveNext(); }
        public void Reset() { _e.Reset(); }
        public void Dispose() { _e.Dispose(); }
    }
}
