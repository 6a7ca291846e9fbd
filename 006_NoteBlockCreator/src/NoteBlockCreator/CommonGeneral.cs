namespace NoteBlockCreator
{
    /// <summary>
    /// Names, messages and help locations shared by the note block windows. The parameter names
    /// are the ones NoteProcessor reads, and the indent and line-break markers are the ones
    /// GetSpacingViewString writes.
    /// </summary>
    public static class CommonGeneral
    {
        public const string STR_RevitFamilyNotationName = "NoteBlock";
        public const string STR_Note_Question = "No note annotations were found. Load the note annotation family into the project?";
        public const string STR_RevitParameterNameNoteBlockNumber = "Note Number Param";
        public const string STR_RevitParameterNameNoteBlockNote = "NOTE";
        public const string STR_NoteIndentSpaces = "   ";
        public const string STR_NoteLineBreaks = "//-";

        public const string MESSAGE_NoteAnnotationFamilyLoaded = "The note annotation family was loaded.";
        public const string MESSAGE_NoteAnnotationFamilyAlreadyLoaded = "The note annotation family is already loaded.";
        public const string MESSAGE_SuccessfullyUpdatedExistingNoteBlocks = "The existing note blocks were updated.";

        public const string FORM_CONTENT_MAIN_MESSAGE = "The note block differs from the notes. Update it?";

        public const string HELP_DIRECTORY_INDIVIDUAL = @"\Help.chm";
        public const string HELP_TOPICNUMBER_INDIVIDUAL_NOTE_BLOCKS = "NoteBlocks";
    }
}
