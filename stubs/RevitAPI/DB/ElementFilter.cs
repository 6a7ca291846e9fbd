// Stand-in for the host API's element filters (Autodesk.Revit.DB.ElementFilter, ElementClassFilter) that
// FilteredElementCollector.WherePasses applies.
using System;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        public abstract bool PassesElement(Element element);
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type _type;

        public ElementClassFilter(Type type) { _type = type; }

        public override bool PassesElement(Element element) { return _type.IsInstanceOfType(element); }
    }
}
