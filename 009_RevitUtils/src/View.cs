/*
 * Wraps a Revit view, exposing its name and the elements returned by a collector scoped to that
 * view. ViewPlan and ViewSection derive from it.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class View : Element
    {
        public View(Autodesk.Revit.DB.Element e) : base(e)
        {
        }

        public string ViewName
        {
            get { return ((Autodesk.Revit.DB.View)_element).ViewName; }
            set { ((Autodesk.Revit.DB.View)_element).ViewName = value; }
        }

        /// <summary>
        /// Returns an empty list when Revit reports that the view cannot be iterated. Otherwise the
        /// list holds every non-type element from one view-scoped collector, followed by the
        /// element types from a second one. Each element is wrapped by GetElementFromAutodeskType.
        /// </summary>
        public List<Element> Elements
        {
            get
            {
                List<Element> elements = new List<Element>();
                if (!FilteredElementCollector.IsViewValidForElementIteration(_element.Document, _element.Id)) return elements;
                List<Autodesk.Revit.DB.Element> revitList = new FilteredElementCollector(_element.Document, _element.Id).WhereElementIsNotElementType().ToElements().ToList();

                foreach (Autodesk.Revit.DB.Element e in revitList)
                {
                    elements.Add(global::RevitUtils.Element.GetElementFromAutodeskType(e));
                }

                revitList = new FilteredElementCollector(_element.Document, _element.Id).WhereElementIsElementType().ToElements().ToList();
                foreach (Autodesk.Revit.DB.Element e in revitList)
                {
                    elements.Add(global::RevitUtils.Element.GetElementFromAutodeskType(e));
                }
                return elements;
            }
        }
    }
}
