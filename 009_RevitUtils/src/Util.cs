/*
 * Static helpers that filter lists of RevitUtils elements by the kind of Revit element each one
 * wraps, plus helpers that list and delete shared parameter definitions. Each filter returns a new
 * list that keeps the input order and the original wrapper objects, and an empty input gives an
 * empty list. DeleteSharedParameters changes both the active document's bindings and the shared
 * parameters file on disk.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public partial class Util
    {
        public Util()
        {
            
        }

        /// <summary>
        /// Floor and ceiling plans go through GetPlans. The other view helpers use the private
        /// GetViews overload, which matches on View.ViewType.
        /// </summary>
        public static List<Element> GetFloorPlans(List<Element> elementList)
        {
            ViewType t = ViewType.FloorPlan;
            return GetPlans(elementList, t);
        }

        public static List<Element> GetCeilingPlans(List<Element> elementList)
        {
            ViewType t = ViewType.CeilingPlan;
            return GetPlans(elementList, t);
        }

        public static List<Element> Get3DPlans(List<Element> elementList)
        {
            ViewType t = ViewType.ThreeD;
            return GetViews(elementList, t);
        }

        public static List<Element> GetElevationViews(List<Element> elementList)
        {
            ViewType t = ViewType.Elevation;
            return GetViews(elementList, t);
        }

        public static List<Element> GetSectionViews(List<Element> elementList)
        {
            ViewType t = ViewType.Section;
            return GetViews(elementList, t);
        }

        public static List<Element> GetDraftingViews(List<Element> elementList)
        {
            ViewType t = ViewType.DraftingView;
            return GetViews(elementList, t);
        }

        public static List<Element> GetWalkthroughs(List<Element> elementList)
        {
            ViewType t = ViewType.Walkthrough;
            return GetViews(elementList, t);
        }

        public static List<Element> GetLegends(List<Element> elementList)
        {
            ViewType t = ViewType.Legend;
            return GetViews(elementList, t);
        }

        public static List<Element> GetSchedules(List<Element> elementList)
        {
            ViewType t = ViewType.Schedule;
            return GetViews(elementList, t);
        }

        /// <summary>
        /// A sheet is matched by its wrapped Revit element being a ViewSheet, whatever the wrapper
        /// class is.
        /// </summary>
        public static List<Element> GetSheets(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                if (e.RevitElement is Autodesk.Revit.DB.ViewSheet)
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        /// <summary>
        /// Model groups and detail groups are told apart by the exact text of the category name,
        /// which must equal "Model Groups" or "Detail Groups".
        /// </summary>
        public static List<Element> GetModelGroups(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.Group && el.Category.Name == "Model Groups")
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        public static List<Element> GetDetailGroups(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.Group && el.Category.Name == "Detail Groups")
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        /// <summary>
        /// Every Group is kept, model and detail groups alike.
        /// </summary>
        public static List<Element> GetGroups(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                if (e.RevitElement is Autodesk.Revit.DB.Group)
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        public static List<Element> GetFilters(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                if (e.RevitElement is Autodesk.Revit.DB.FilterElement)
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        /// <summary>
        /// Linked files are found by name: any Instance whose name contains .RVT in any letter case
        /// counts, so a name containing site.rvt matches.
        /// </summary>
        public static List<Element> GetLinkedFiles(List<Element> elementList)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.Instance && el.Name.ToUpper().Contains(".RVT"))
                {
                    lst.Add(e);
                }
            }

            return lst;
        }

        /// <summary>
        /// Returns an empty list when no shared parameters file is set or the file cannot be
        /// opened. Otherwise it returns every definition name from every group, so a name used in
        /// two groups appears twice.
        /// </summary>
        public static List<string> GetSharedParameters(Application revit)
        {
            List<string> paramList = new List<string>();
            if (revit.RevitApplication.Application.SharedParametersFilename != string.Empty)
            {
                Autodesk.Revit.DB.DefinitionFile defFile = revit.RevitApplication.Application.OpenSharedParameterFile();
                if (defFile == null)
                {
                    return paramList;
                }

                foreach (DefinitionGroup grp in defFile.Groups)
                {
                    foreach (Autodesk.Revit.DB.Definition def in grp.Definitions)
                    {
                        paramList.Add(def.Name);
                    }
                }
            }

            return paramList;
        }

        /// <summary>
        /// For each definition whose name is in deleteList, removes that definition's binding from
        /// the active document and rewrites the shared parameters file without its lines. Names
        /// that are not in the file are ignored, and nothing happens when no file is set.
        /// </summary>
        public static void DeleteSharedParameters(Application revit, List<string> deleteList)
        {
            if (revit.RevitApplication.Application.SharedParametersFilename != string.Empty)
            {
                foreach (DefinitionGroup grp in revit.RevitApplication.Application.OpenSharedParameterFile().Groups)
                {
                    foreach (Autodesk.Revit.DB.Definition def in grp.Definitions)
                    {
                        if (deleteList.Contains(def.Name))
                        {
                            revit.RevitApplication.ActiveUIDocument.Document.ParameterBindings.Remove(def);
                            // The file is read into memory and deleted, then rebuilt by appending
                            // each kept line with a newline.
                            string[] lines = System.IO.File.ReadAllLines(revit.RevitApplication.Application.SharedParametersFilename);
                            System.IO.File.Delete(revit.RevitApplication.Application.SharedParametersFilename);
                            foreach (string s in lines)
                            {
                                // A line is dropped when it contains the name with a tab on each
                                // side. For the name Area, a line with the tab-separated field
                                // Area is removed, while one with the field Area Note is kept.
                                if (!s.Contains("\t" + def.Name + "\t"))
                                {
                                    System.IO.File.AppendAllText(revit.RevitApplication.Application.SharedParametersFilename, s + System.Environment.NewLine);
                                }
                            }

                            // Creates an empty sibling file; for example, Shared.txt gives
                            // Shared_xyz.txt. The application setting is switched to that file and
                            // then back to the rewritten one, and the sibling is deleted.
                            string r = revit.RevitApplication.Application.SharedParametersFilename;
                            string fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(r), System.IO.Path.GetFileNameWithoutExtension(r) + "_xyz" + System.IO.Path.GetExtension(r));
                            System.IO.File.Create(fileName).Close();

                            revit.RevitApplication.Application.SharedParametersFilename = fileName;
                            revit.RevitApplication.Application.SharedParametersFilename = r;
                            System.IO.File.Delete(fileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the underlying Revit elements, not wrappers, for every element that is a View.
        /// ViewPlan elements pass the View check anyway, since ViewPlan derives from View.
        /// </summary>
        private static List<Autodesk.Revit.DB.Element> GetViews(List<Element> elementList)
        {
            List<Autodesk.Revit.DB.Element> lst = new List<Autodesk.Revit.DB.Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                if (el is Autodesk.Revit.DB.ViewPlan || el is Autodesk.Revit.DB.View)
                {
                    lst.Add(el);
                }
            }

            return lst;
        }

        private static List<Element> GetViews(List<Element> elementList, ViewType viewType)
        {
            List<Element> lst = new List<Element>();
            foreach (Element e in elementList)
            {
                Autodesk.Revit.DB.Element el = e.RevitElement;
                // Non-view elements are skipped before the cast, and only an exact ViewType match
                // is kept. For example, ViewType.Section keeps sections but not elevations.
                if (el is Autodesk.Revit.DB.View && ((Autodesk.Revit.DB.View)el).ViewType == viewType)
                {
                    lst.Add(e);
                }
            }

            return lst;
        }
    }
}
