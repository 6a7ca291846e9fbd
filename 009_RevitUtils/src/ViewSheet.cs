/*
 * Wraps a Revit sheet view, exposing its number and the four bounds of its outline.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class ViewSheet : View
    {
        public ViewSheet(Autodesk.Revit.DB.Element e) : base(e)
        {
        }

        public string SheetNumber
        {
            get { return ((Autodesk.Revit.DB.ViewSheet)_element).SheetNumber; }
            // Sets the number through the built-in sheet number parameter; if that lookup fails,
            // nothing happens.
            set
            {
                Autodesk.Revit.DB.Parameter p = _element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.SHEET_NUMBER);
                if (p != null)
                {
                    p.Set(value);
                }
            }
        }

        /// <summary>
        /// Each bound reads Outline from the sheet again. The width is OutlineMaxU minus
        /// OutlineMinU, so bounds of 0 and 2.5 give 2.5, and the height comes from the V bounds the
        /// same way.
        /// </summary>
        public double OutlineMinU
        {
            get { return ((Autodesk.Revit.DB.ViewSheet)_element).Outline.Min.U; }
        }

        public double OutlineMaxU
        {
            get { return ((Autodesk.Revit.DB.ViewSheet)_element).Outline.Max.U; }
        }

        public double OutlineMinV
        {
            get { return ((Autodesk.Revit.DB.ViewSheet)_element).Outline.Min.V; }
        }

        public double OutlineMaxV
        {
            get { return ((Autodesk.Revit.DB.ViewSheet)_element).Outline.Max.V; }
        }
    }
}
