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
            LinkedModels.Open(this, doc);
            return doc;
        }

        /// <summary>The shared parameter file in use; empty until set.</summary>
        public string SharedParametersFilename { get; set; } = string.Empty;

        /// <summary>Reads the shared parameter file; null when none is set or it does not exist.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !System.IO.File.Exists(SharedParametersFilename)) return null;
            return new DefinitionFile(SharedParametersFilename);
        }

        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();

        internal void CloseDocument(Document document) { _documents.Remove(document); }

        // ---- family editor ----

        /// <summary>The host's version name, as the model file's VersionName attribute gives it.</summary>
        public string VersionName
        {
            get
            {
                string name = null;
                if (_documents.Count > 0) _documents[0].ModelAttributes.TryGetValue("VersionName", out name);
                return name ?? string.Empty;
            }
        }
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
