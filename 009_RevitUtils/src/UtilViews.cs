using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public partial class Util
    {
        /// <summary>
        /// Plan views of the given type, keeping the input order.
        /// </summary>
        private static List<Element> GetPlans(List<Element> elementList, ViewType viewType)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.ViewPlan && ((Autodesk.Revit.DB.ViewPlan)el).ViewType == viewType)
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        /// <summary>
        /// Views of every kind that has no list of its own above: not plans, 3D, elevations, sections,
        /// drafting views, walkthroughs, legends, schedules or sheets, nor the browsers and internal views.
        /// </summary>
        public static List<Element> GetAllOtherViews(List<Element> elementList)
        {
            List<ViewType> listed = new List<ViewType> { ViewType.FloorPlan, ViewType.CeilingPlan, ViewType.ThreeD, ViewType.Elevation,
                ViewType.Section, ViewType.DraftingView, ViewType.Walkthrough, ViewType.Legend, ViewType.Schedule, ViewType.DrawingSheet,
                ViewType.ProjectBrowser, ViewType.SystemBrowser, ViewType.Internal, ViewType.Undefined };
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.View && !listed.Contains(((Autodesk.Revit.DB.View)el).ViewType))
                {
                    lst.Add(e);
                }
            }

            return lst;
        }
    }
}
