namespace NoteBlockCreator
{
    /// <summary>
    /// Answer given in WindowNoteContent. No comes first, so a window closed without an answer
    /// leaves the note unchanged.
    /// </summary>
    public enum NoteUpdateValue
    {
        No,
        Yes,
        YesToAll,
        NoToAll
    }
}
