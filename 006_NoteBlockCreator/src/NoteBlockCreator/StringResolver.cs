namespace NoteBlockCreator
{
    /// <summary>
    /// Looks up the module's hidden strings by number. No table is kept here: the text is the
    /// number's digits.
    /// </summary>
    public static class StringResolver
    {
        public static string av(int id)
        {
            return id.ToString();
        }
    }
}
