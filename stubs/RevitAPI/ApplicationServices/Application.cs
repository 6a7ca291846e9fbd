// Stand-in for the host API's session (Autodesk.Revit.ApplicationServices.Application): opens model files
// (see DB/ModelFile.cs) as documents and keeps the open ones.
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private readonly List<Document> _documents = new List<Document>();

        public Application() { }

        public DocumentSet Documents { get { return new DocumentSet(_documents); } }

        public Document OpenDocumentFile(string filename)
        {
            Document doc = ModelFile.Load(this, filename);
            _documents.Add(doc);
            return doc;
        }

        internal void CloseDocument(Document document) { _documents.Remove(document); }
    }

    public class DocumentSet : IEnumerable
    {
        private readonly List<Document> _documents;
        internal DocumentSet(IEnumerable<Document> documents) { _documents = new List<Document>(documents); }
        public int Size { get { return _documents.Count; } }
        public bool IsEmpty { get { return _documents.Count == 0; } }
        public IEnumerator GetEnumerator() { return _documents.GetEnumerator(); }
    }
}
