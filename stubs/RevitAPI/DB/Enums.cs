// Stand-in for the host API's built-in ids (Autodesk.Revit.DB): only the values the add-ins use; the model
// file names them (BuiltIn="ROOM_NUMBER", BuiltIn="OST_Rooms").
namespace Autodesk.Revit.DB
{
    /// <summary>
    /// The numbers in these two enums differ from the host's own values, so an integer taken from
    /// one does not name the same parameter or category in the other.
    /// </summary>
    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_INSTANCE_COMMENTS = -1001,
        ALL_MODEL_MARK = -1002,
        ALL_MODEL_TYPE_MARK = -1003,
        ALL_MODEL_TYPE_NAME = -1004,
        OMNICLASS_CODE = -1005,
        TEXT_TEXT = -1006,
        ROOM_NAME = -1007,
        ROOM_NUMBER = -1008,
        ROOM_AREA = -1009,
        VIEW_NAME = -1010,
        VIEW_PHASE = -1011,
        SHEET_NAME = -1012,
        SHEET_NUMBER = -1013,
        LEVEL_ELEV = -1014,
        PHASE_CREATED = -1015,
        PHASE_DEMOLISHED = -1016,
        ROOM_PHASE = -1018,
        VIEW_DESCRIPTION = -1017,
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_Rooms = -2001,
        OST_MEPSpaces = -2002,
        OST_Areas = -2003,
        OST_Doors = -2004,
        OST_Windows = -2005,
        OST_Walls = -2006,
        OST_Floors = -2007,
        OST_Ceilings = -2008,
        OST_TextNotes = -2009,
        OST_GenericAnnotation = -2010,
        OST_RoomTags = -2011,
        OST_MEPSpaceTags = -2012,
        OST_AreaTags = -2013,
        OST_Levels = -2014,
        OST_Views = -2015,
        OST_Sheets = -2016,
        OST_Materials = -2017,
    }

    public enum ViewType
    {
        Undefined, FloorPlan, CeilingPlan, Elevation, ThreeD, Schedule, DrawingSheet, ProjectBrowser, Report,
        DraftingView, Legend, EngineeringPlan, AreaPlan, Section, Detail, CostReport, LoadsReport,
        PresureLossReport, ColumnSchedule, PanelSchedule, Walkthrough, Rendering, SystemBrowser, Internal
    }

    public enum ElementTypeGroup { TextNoteType, WallType, FloorType, CeilingType, RoomTagType, SpaceTagType, AreaTagType }
}
