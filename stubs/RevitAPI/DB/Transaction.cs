// Stand-in for the host API's transaction (Autodesk.Revit.DB.Transaction): Start snapshots the model,
// Commit keeps the changes, RollBack (or disposing a started transaction) restores the snapshot.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private SortedDictionary<int, Element> _elements;
        private Dictionary<Element, object> _states;
        private int _categoryCount;
        private Dictionary<string, string> _modelAttributes;
        private List<KeyValuePair<Definition, ElementBinding>> _bindings;

        public Transaction(Document document) : this(document, null) { }

        public Transaction(Document document, string name)
        {
            _document = document;
            Name = name;
        }

        public string Name { get; private set; }

        public TransactionStatus Start()
        {
            if (_document.ActiveTransaction != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open in the document.");
            if (_status == TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has already been started.");
            _elements = new SortedDictionary<int, Element>(_document.Elements);
            _states = _document.Elements.Values.ToDictionary(e => e, e => e.CaptureState());
            _categoryCount = _document.Settings.Categories.List.Count;
            _modelAttributes = new Dictionary<string, string>(_document.ModelAttributes);
            _bindings = new List<KeyValuePair<Definition, ElementBinding>>(_document.ParameterBindings.List);
            _document.ActiveTransaction = this;
            _status = TransactionStatus.Started;
            return _status;
        }

        public TransactionStatus Start(string name)
        {
            Name = name;
            return Start();
        }

        /// <summary>
        /// Commit always ends Committed here and checks nothing. Revit's Commit also regenerates
        /// the model and processes failures, and it can end RolledBack.
        /// </summary>
        public TransactionStatus Commit()
        {
            CheckStarted();
            _document.ActiveTransaction = null;
            _status = TransactionStatus.Committed;
            return _status;
        }

        public TransactionStatus RollBack()
        {
            CheckStarted();
            _document.Elements = _elements;
            foreach (KeyValuePair<Element, object> s in _states)
                s.Key.RestoreState(s.Value);
            _document.Settings.Categories.List.RemoveRange(_categoryCount, _document.Settings.Categories.List.Count - _categoryCount);
            _document.ModelAttributes = _modelAttributes;
            _document.ParameterBindings.List = _bindings;
            _document.SelectedIds.RemoveAll(id => !_elements.ContainsKey(id.IntegerValue));
            _document.ActiveTransaction = null;
            _status = TransactionStatus.RolledBack;
            return _status;
        }

        public TransactionStatus GetStatus() { return _status; }
        public bool HasStarted() { return _status != TransactionStatus.Uninitialized; }
        public bool HasEnded() { return _status == TransactionStatus.Committed || _status == TransactionStatus.RolledBack; }

        public void Dispose()
        {
            if (_status == TransactionStatus.Started) RollBack();
        }

        private void CheckStarted()
        {
            if (_status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
        }
    }
}
