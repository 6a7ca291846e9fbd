// Stand-in for the host API's selection (Autodesk.Revit.UI.Selection): the user's current selection, and
// picking, which asks on the console for element ids; an empty answer (or end of input) cancels with
// Autodesk.Revit.Exceptions.OperationCanceledException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly UIDocument _uiDocument;

        internal Selection(UIDocument uiDocument) { _uiDocument = uiDocument; }

        private Document Document { get { return _uiDocument.Document; } }

        public ICollection<ElementId> GetElementIds() { return new List<ElementId>(Document.SelectedIds); }

        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            Document.SelectedIds = elementIds.Where(id => Document.GetElement(id) != null).Distinct().ToList();
        }

        public Reference PickObject(ObjectType objectType) { return PickObject(objectType, null, "Pick an element"); }
        public Reference PickObject(ObjectType objectType, string statusPrompt) { return PickObject(objectType, null, statusPrompt); }
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) { return PickObject(objectType, selectionFilter, "Pick an element"); }

        /// <summary>Asks until one allowed element id is given.</summary>
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            // The object type is ignored and AllowReference is never called, so every pick is a
            // whole element. Revit picks faces, edges or points for those types and checks each
            // one with AllowReference.
            while (true)
            {
                List<Element> picked = Ask(statusPrompt + " (one element id, empty to cancel): ", selectionFilter);
                if (picked.Count == 1) return new Reference(picked[0]);
                Console.WriteLine("Give exactly one element id that can be picked.");
            }
        }

        public IList<Reference> PickObjects(ObjectType objectType) { return PickObjects(objectType, null, "Pick elements"); }
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter) { return PickObjects(objectType, selectionFilter, "Pick elements"); }

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            while (true)
            {
                List<Element> picked = Ask(statusPrompt + " (element ids, empty to cancel): ", selectionFilter);
                if (picked.Count > 0) return picked.Select(e => new Reference(e)).ToList();
                Console.WriteLine("None of these elements can be picked.");
            }
        }

        public IList<Element> PickElementsByRectangle() { return PickElementsByRectangle(null, "Select elements by rectangle"); }
        public IList<Element> PickElementsByRectangle(string statusPrompt) { return PickElementsByRectangle(null, statusPrompt); }
        public IList<Element> PickElementsByRectangle(ISelectionFilter selectionFilter) { return PickElementsByRectangle(selectionFilter, "Select elements by rectangle"); }

        /// <summary>The elements "inside the rectangle" are the ids given; those the filter refuses are left out.</summary>
        public IList<Element> PickElementsByRectangle(ISelectionFilter selectionFilter, string statusPrompt)
        {
            return Ask(statusPrompt + " (element ids, empty to cancel): ", selectionFilter);
        }

        // One answer: the known ids the filter allows; an empty answer cancels.
        private List<Element> Ask(string prompt, ISelectionFilter filter)
        {
            Console.Write(prompt);
            Console.Out.Flush();
            string line = Console.ReadLine();
            if (string.IsNullOrWhiteSpace(line))
                throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user cancelled the pick operation (CANCEL).");
            List<Element> picked = new List<Element>();
            foreach (string part in line.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                Element e = int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? Document.GetElement(new ElementId(id)) : null;
                if (e != null && (filter == null || filter.AllowElement(e)) && !picked.Contains(e))
                    picked.Add(e);
            }
            return picked;
        }
    }
}
