/*
 * Returns shortcut lists of elements from the active document and view, selects and shows one
 * element by id, and pairs a text getter with a setter for each element kind the case tools
 * handle. A caller first uses a getter to learn whether an element is of that kind. The matching
 * setter then assumes it is: it uses hard casts or unchecked parameter lookups and writes through
 * the Revit parameter or name. Rooms, spaces and areas share the ROOM_NAME helpers, and views and
 * levels share the duplicate-name check in SetUniqueName.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitUtils
{
    /// <summary>
    /// Shortcuts over the active document, and the text of each element kind the case tools handle:
    /// each GetText* returns null when the element is not of its kind, and each Set*Text writes the
    /// same text back (inside an open transaction).
    /// </summary>
    public static class RevitUtils
    {
        public static List<Element> GetElementsOnCurrentView(Application application)
        {
            return application.View.Elements;
        }

        public static List<Element> GetCurrentSelection(Application application)
        {
            return application.ActiveDocument.Selection.Elements;
        }

        public static List<Element> GetAllElements(Application application)
        {
            return application.ActiveDocument.Elements;
        }

        /// <summary>
        /// Selects the element and shows it, when it is on the current view; false otherwise.
        /// </summary>
        public static bool SelectAndShowObject(Application application, int id)
        {
            // Checks the current view's element list first, so an element that exists but is not
            // on this view returns false and the selection stays as it was.
            if (!GetElementsOnCurrentView(application).Any(e => e.Id == id))
                return false;

            Autodesk.Revit.DB.ElementId elementId = new Autodesk.Revit.DB.ElementId(id);
            // Replaces the whole selection with this one id before showing it.
            application.RevitApplication.ActiveUIDocument.Selection.SetElementIds(new List<Autodesk.Revit.DB.ElementId> { elementId });
            application.RevitApplication.ActiveUIDocument.ShowElements(elementId);
            return true;
        }

        // Rooms, spaces and areas: the name alone (the element's Name also carries the number).
        public static string GetTextFromRoom(Element element)
        {
            // A room tag resolves to the room it tags. Any other element goes through as, so an
            // element that is neither a room nor a room tag gives null rather than throwing.
            Room room = element is RoomTag ? ((RoomTag)element).Room : element as Room;
            return room == null ? null : GetSpatialName(room);
        }

        public static void SetRoomText(Element element, string text)
        {
            // Uses a hard cast, so call it only on an element for which GetTextFromRoom returned
            // non-null; anything else throws InvalidCastException.
            Room room = element is RoomTag ? ((RoomTag)element).Room : (Room)element;
            SetSpatialName(room, text);
        }

        public static string GetTextFromSpace(Element element)
        {
            Space space = element is SpaceTag ? ((SpaceTag)element).Space : element as Space;
            return space == null ? null : GetSpatialName(space);
        }

        public static void SetSpaceText(Element element, string text)
        {
            Space space = element is SpaceTag ? ((SpaceTag)element).Space : (Space)element;
            SetSpatialName(space, text);
        }

        public static string GetTextFromAreaTag(Element element)
        {
            AreaTag tag = element as AreaTag;
            // Only area tags count here, not areas themselves, and the name is read from the
            // tagged area.
            return tag == null ? null : GetSpatialName(tag.Area);
        }

        public static void SetAreaTagText(Element element, string text)
        {
            SetSpatialName(((AreaTag)element).Area, text);
        }

        // Text notes: the note's text.
        public static string GetTextFromTextNoteType(Element element)
        {
            TextNote note = element as TextNote;
            return note == null ? null : note.Text;
        }

        public static void SetNotTypeText(Element element, string text)
        {
            ((TextNote)element).Text = text;
        }

        // Annotation symbols: their text parameter.
        public static string GetAnnotationText(Element element)
        {
            if (!(element is AnnotationSymbol)) return null;
            // Returns null when the TEXT_TEXT parameter is missing; SetAnnotationText makes no
            // such check.
            Parameter p = element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.TEXT_TEXT);
            return p == null ? null : p.AsString();
        }

        public static void SetAnnotationText(Element element, string text)
        {
            element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.TEXT_TEXT).Set(text);
        }

        // Family instances: the instance's Mark, and its type's Type Mark.
        public static string GetTextFromFamilyInstance(Element element)
        {
            if (!(element is FamilyInstance)) return null;
            Parameter p = element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_MARK);
            return p == null ? null : p.AsString();
        }

        public static void SetFamilyInstanceText(Element element, string text)
        {
            element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_MARK).Set(text);
        }

        public static string GetTextFromFamilyInstanceTypeMark(Element element)
        {
            if (!(element is FamilyInstance)) return null;
            // Type Mark lives on the instance's family type, so it is read from Symbol, and a
            // missing symbol or parameter gives null. Writing it back changes the value for every
            // instance of that type.
            Autodesk.Revit.DB.FamilySymbol symbol = ((Autodesk.Revit.DB.FamilyInstance)element.RevitElement).Symbol;
            Autodesk.Revit.DB.Parameter p = symbol == null ? null : symbol.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_TYPE_MARK);
            return p == null ? null : p.AsString();
        }

        public static void SetFamilyInstanceTextTypeMark(Element element, string text)
        {
            ((Autodesk.Revit.DB.FamilyInstance)element.RevitElement).Symbol.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_TYPE_MARK).Set(text);
        }

        // Views (not sheets), levels, sheets and wall types: their names; view and level names are unique.
        public static string GetTextFromViewName(Element element)
        {
            // ViewSheet derives from View in Revit, so the second test is needed to keep sheets
            // out; sheets have their own getter.
            if (!(element.RevitElement is Autodesk.Revit.DB.View) || element.RevitElement is Autodesk.Revit.DB.ViewSheet) return null;
            return element.Name;
        }

        public static void SetViewText(Element element, string text)
        {
            SetUniqueName(element, text, typeof(Autodesk.Revit.DB.View));
        }

        public static string GetTextFromLevelName(Element element)
        {
            // Tests the wrapper class, while the view and wall-type getters test the underlying
            // Revit element.
            return element is Level ? element.Name : null;
        }

        public static void SetLevelText(Element element, string text)
        {
            SetUniqueName(element, text, typeof(Autodesk.Revit.DB.Level));
        }

        public static string GetTextFromViewSheetName(Element element)
        {
            return element is ViewSheet ? element.Name : null;
        }

        public static void SetViewSheetText(Element element, string text)
        {
            // Renames sheets directly, without the duplicate check that views and levels get.
            element.Name = text;
        }

        public static string GetTextFromWallType(Element element)
        {
            return element.RevitElement is Autodesk.Revit.DB.WallType ? element.Name : null;
        }

        public static void SetWallText(Element element, string text)
        {
            // Renames the wall type directly, with no duplicate check.
            element.Name = text;
        }

        // A view's title on sheets.
        public static string GetTitleTextOnViewSheet(Element element)
        {
            if (!(element.RevitElement is Autodesk.Revit.DB.View) || element.RevitElement is Autodesk.Revit.DB.ViewSheet) return null;
            // Uses the same view filter as GetTextFromViewName, so sheets return null here too.
            Parameter p = element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.VIEW_DESCRIPTION);
            return p == null ? null : p.AsString();
        }

        public static void SetTitleTextOnViewSheet(Element element, string text)
        {
            element.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.VIEW_DESCRIPTION).Set(text);
        }

        private static string GetSpatialName(Element spatial)
        {
            // One built-in ROOM_NAME parameter serves rooms, spaces and areas, which is why all
            // three kinds share these helpers.
            Parameter p = spatial.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ROOM_NAME);
            return p == null ? null : p.AsString();
        }

        private static void SetSpatialName(Element spatial, string text)
        {
            spatial.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ROOM_NAME).Set(text);
        }

        private static void SetUniqueName(Element element, string text, Type revitClass)
        {
            // Collects every element of the given Revit class in the element's own document. For
            // View this includes sheets, so a view cannot take a sheet's name.
            foreach (Autodesk.Revit.DB.Element other in new Autodesk.Revit.DB.FilteredElementCollector(element.RevitElement.Document).OfClass(revitClass))
            {
                // Skips the element itself, so renaming to its current name passes. For example,
                // with view 101 named A, renaming view 202 to A throws while renaming 101 to A
                // succeeds. The name match is case-sensitive.
                if (other.Id.IntegerValue != element.Id && other.Name == text)
                    throw new Exception("Duplicate value other than self.");
            }
            // Reached only after the full scan, so a duplicate leaves the name unchanged.
            element.Name = text;
        }
    }
}
