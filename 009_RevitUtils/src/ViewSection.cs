/*
 * Wraps a Revit section view and gives it its own Elements listing.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class ViewSection : View
    {
        public ViewSection(Autodesk.Revit.DB.Element e) : base(e) { }

        /// <summary>
        /// This Elements hides View.Elements instead of overriding it, so a call through a
        /// View-typed reference runs the base body. Both bodies return an empty list for a view
        /// that cannot be iterated, otherwise wrapped non-type elements followed by wrapped element
        /// types.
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
