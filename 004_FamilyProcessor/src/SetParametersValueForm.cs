/*
 * A WinForms view for entering per-type values of the parameters being added, one family document
 * at a time. Values live in an instance dictionary keyed by the family title without .rfa, the
 * type name and the parameter name. Each constructor seeds that dictionary from the static
 * TypeValuesDictionary, and Save copies it back, so edits outlast the form only after Save.
 * Choosing a document rebuilds the grid with one column per named family type and one row per add
 * command, filled from the dictionary. CellEndEdit writes each edited cell back into the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using FamilyProcessor.Commands;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace FamilyProcessor
{
    public partial class SetParametersValueForm : View
    {
        private List<Document> documents;
        private List<IAddCommand> addCommands;
        /// <summary>
        /// Working copy of the entered values, using the same key format as TypeValuesDictionary.
        /// </summary>
        private Dictionary<Tuple<string, string, string>, string> DataGridValuesDictionary;
        public SetParametersValueForm(List<IAddCommand> addCommands, List<string> familyFiles, Application application)
        {
            InitializeComponent();
            DataGridValuesDictionary = new Dictionary<Tuple<string, string, string>, string>();
            // Copies the static values into the working copy. Save does the reverse.
            FillSetValues(DataGridValuesDictionary, TypeValuesDictionary);
            this.addCommands = addCommands;
            this.documents = new List<Document>();
            foreach (var file in familyFiles)
            {
                // Every path is opened as a Revit document here, in the constructor, before the
                // form is shown.
                Document doc = application.OpenDocumentFile(file);
                this.documents.Add(doc);
            }
            AddFillDocumentsCombobox();
        }
        public SetParametersValueForm(List<IAddCommand> commands, Document document)
        {
            InitializeComponent();
            DataGridValuesDictionary = new Dictionary<Tuple<string, string, string>, string>();
            FillSetValues(DataGridValuesDictionary, TypeValuesDictionary);
            this.addCommands = commands;
            this.documents = new List<Document>();
            this.documents.Add(document);
            AddFillDocumentsCombobox();
        }
        //dict like { ("FamilyName", "TypeName", "ParameterName"), "Value") }
        public static Dictionary<Tuple<string, string, string>, string> TypeValuesDictionary = new Dictionary<Tuple<string, string, string>, string>();
        private void SetParametersValueForm_Load(object sender, EventArgs e)
        {
            FillTypeValuesGrid();
        }
        private void AddFillDocumentsCombobox()
        {
            this.cmbDocuments.DisplayMember = "Item1";
            this.cmbDocuments.ValueMember = "Item2";
            // Only a trailing ".rfa" suffix is removed from the title. Titles are used as keys, so
            // every place must trim the same way.
            this.cmbDocuments.DataSource = this.documents.Select(x => new NamedDocument<string, Document>(TrimFamilyExtension(x.Title), x)).ToList();
            // At least one document is required, because documents[0] is read without a check.
            this.cmbDocuments.SelectedValue = this.documents[0];
        }
        private void FillTypeValuesGrid()
        {
            DataTable dt = new DataTable();
            var document = this.cmbDocuments.SelectedValue as Document;
            var types = document.FamilyManager.Types.ForwardIterator();
            types.Reset();
            while (types.MoveNext())
            {
                FamilyType temp = types.Current as FamilyType;
                // Types with an empty or whitespace-only name get no column.
                if (!(String.IsNullOrEmpty(temp.Name) || String.IsNullOrWhiteSpace(temp.Name)))
                {
                    dt.Columns.Add(temp.Name);
                }
            }
            var currentDoc = TrimFamilyExtension(document.Title);
            foreach (var item in this.addCommands)
            {
                var row = dt.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    // Example: document "Door.rfa", type "900x2100" and parameter "Width" give the
                    // key ("Door", "900x2100", "Width").
                    var key = Tuple.Create(currentDoc, column.ColumnName, item.ParameterName);
                    if (DataGridValuesDictionary.ContainsKey(key))
                    {
                        row.SetField(column, DataGridValuesDictionary[key]);
                    }
                }
                dt.Rows.Add(row);
            }
            this.DataGridValues.DataSource = dt;
            // Rows follow the order of addCommands, so row i is labelled with command i's
            // parameter name. CellEndEdit reads the parameter back from this header.
            for (int i = 0; i < this.DataGridValues.Rows.Count; i++)
            {
                this.DataGridValues.Rows[i].HeaderCell.Value = this.addCommands[i].ParameterName;
            }
            
        }
        public void Save()
        {
            // Copies every entered value into the static dictionary, overwriting entries that have
            // the same key. No keys are ever removed.
            FillSetValues(TypeValuesDictionary, DataGridValuesDictionary);
        }
        private void cmbDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            var doc = this.cmbDocuments.SelectedValue as Document;
            // The label text becomes the document part of the key in CellEndEdit, so it must be
            // updated before the grid is edited.
            this.lblDocumentTitle.Text = TrimFamilyExtension(doc.Title);
            FillTypeValuesGrid();
        }

        private void DataGridValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The document part of the key is taken from the label, not from the combo box.
            var currentDocument = this.lblDocumentTitle.Text;
            var currentCell = DataGridValues[e.ColumnIndex, e.RowIndex];
            var parameterName = currentCell.OwningRow.HeaderCell.Value.ToString();
            var typeName = currentCell.OwningColumn.HeaderText;
            DataGridValuesDictionary[Tuple.Create(currentDocument, typeName, parameterName)] = currentCell.Value.ToString();
        }
        internal static string TrimFamilyExtension(string title)
        {
            // The suffix test ignores case. "Door.RFA" becomes "Door", while "Door.rfa.bak" is
            // returned unchanged.
            return title.EndsWith(".rfa", StringComparison.OrdinalIgnoreCase) ? title.Substring(0, title.Length - 4) : title;
        }
        private void FillSetValues(Dictionary<Tuple<string, string, string>, string> destination, Dictionary<Tuple<string, string, string>, string> source)
        {
            foreach (var key in source.Keys)
            {
                // Indexer assignment adds new keys or overwrites existing ones. Destination keys
                // that are absent from the source are kept.
                destination[key] = source[key];
            }
        }
    }
}
