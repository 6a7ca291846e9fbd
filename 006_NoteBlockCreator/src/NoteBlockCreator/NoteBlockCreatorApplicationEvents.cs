using Autodesk.Revit.DB.Events;

namespace NoteBlockCreator
{
    public partial class NoteBlockCreatorApplication
    {
        /// <summary>
        /// Keeps each change made to a model as a status message: the number of transactions and
        /// their names.
        /// </summary>
        private void OnRevitDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            StatusMessage.Add(e.GetTransactionNames().Count, string.Join(", ", e.GetTransactionNames()));
        }
    }
}
