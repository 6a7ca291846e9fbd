/*
 * Wraps the Revit UI application and returns library wrappers for the active view, the active
 * document and all open documents. The wrappers are built fresh on every read, so View and
 * ActiveDocument follow whichever document is active at that moment.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace RevitUtils
{
    public class Application
    {
      UIApplication _application;
        public Application(UIApplication application)
        {
            this._application = application;
        }
        public UIApplication RevitApplication
        {
            get { return this._application; }
        }

        public View View
        {
            get { return new View(this._application.ActiveUIDocument.Document.ActiveView); }
        }
        public Document ActiveDocument
        {
            get { return new Document(this._application.ActiveUIDocument); }
        }

        public List<Document> Documents
        {
            get
            {
                List<Document> docs = new List<Document>();
                // Walks the database-level document list, so documents without a UI window are
                // wrapped too.
                foreach(Autodesk.Revit.DB.Document doc in this._application.Application.Documents)
                {
                    docs.Add(new Document(doc));
                }
                return docs;
            }

        }


    }
}
