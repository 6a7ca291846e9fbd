// Stand-in for the host API's application-level events (Autodesk.Revit.ApplicationServices.ControlledApplication,
// Autodesk.Revit.DB.Events): the DocumentChanged event an add-in subscribes to at startup. The stand-in's
// transactions do not raise it.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.UI
{
    public partial class UIControlledApplication
    {
        private readonly Autodesk.Revit.ApplicationServices.ControlledApplication _controlledApplication = new Autodesk.Revit.ApplicationServices.ControlledApplication();

        public Autodesk.Revit.ApplicationServices.ControlledApplication ControlledApplication { get { return _controlledApplication; } }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        internal ControlledApplication() { }

        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
    }
}

namespace Autodesk.Revit.DB.Events
{
    /// <summary>
    /// Carries only the document and the transaction names. Revit's arguments also give the ids of
    /// the added, modified and deleted elements.
    /// </summary>
    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly Autodesk.Revit.DB.Document _document;
        private readonly List<string> _transactionNames;

        internal DocumentChangedEventArgs(Autodesk.Revit.DB.Document document, IEnumerable<string> transactionNames)
        {
            _document = document;
            _transactionNames = new List<string>(transactionNames);
        }

        public Autodesk.Revit.DB.Document GetDocument() { return _document; }
        public IList<string> GetTransactionNames() { return _transactionNames; }
    }
}
