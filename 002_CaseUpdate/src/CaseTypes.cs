namespace CaseUpdate
{
    /// <summary>
    /// The kinds of element text that the case update can process.
    /// </summary>
    public enum CaseTypes
    {
        All = 0,
        TextNote = 1,
        ViewName = 2,
        LevelName = 3,
        AreaTag = 4,
        Room = 5,
        Space = 6,
        FamilyInstance = 7,
        FamilyInstanceTypeMark = 8,
        AnnotationText = 9,
        WallType = 10,
        ViewTitleOnSheet = 11,
        ViewSheet = 12,
        NoteBlockParameter = 13,
    }
}
