// Stand-in for the host API's UI side (Autodesk.Revit.UI): the session with its active document, the
// document's UI (selection, showing elements on the console) and the command interface the host calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        private UIDocument _active;

        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }

        public UIDocument ActiveUIDocument { get { return _active; } }

        /// <summary>Opens a model file and makes it the active document (the user opening a model).</summary>
        public UIDocument OpenAndActivateDocument(string fileName)
        {
            _active = new UIDocument(Application.OpenDocumentFile(fileName));
            return _active;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection(this);
        }

        public Document Document { get; private set; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; private set; }

        public View ActiveView
        {
            get { return Document.ActiveView; }
            set { Document.ActiveView = value; }
        }

        // The host zooms to the elements; the stand-in says so on the console.
        public void ShowElements(ElementId elementId) { ShowElements(new List<ElementId> { elementId }); }

        public void ShowElements(ElementSet elements)
        {
            ShowElements(elements.Cast<Element>().Select(e => e.Id).ToList());
        }

        public void ShowElements(ICollection<ElementId> elementIds)
        {
            Console.WriteLine("Showing elements: " + string.Join(", ", elementIds.Select(id => id.IntegerValue.ToString())));
        }

        public void RefreshActiveView() { }
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        /// <summary>Stand-in only: the host program (or a test) makes it for the session it runs a command in.</summary>
        public ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; private set; }
        public View View { get { return Application.ActiveUIDocument.ActiveView; } }
    }
}
