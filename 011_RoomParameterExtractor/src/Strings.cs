/*
 * Supplies each text as a read-only static property that returns a literal, so every read gives
 * the same string. Some messages are assembled from pieces: a start text, a parameter name and an
 * end text.
 */
namespace RoomParameterExtractor
{
    /// <summary>
    /// The module's texts. The processor compares some of them with element data: the category and
    /// parameter-name keys are matched against upper-cased names, and the surface names against the
    /// default mappings.
    /// </summary>
    internal class Strings
    {
        internal static string _2_SelectedElements { get { return "Selected Elements"; } }
        internal static string _3_AllElements { get { return "All Elements"; } }
        internal static string _4_VisibleElements { get { return "Visible Elements"; } }

        internal static string _6_Ceiling { get { return "Ceiling"; } }
        internal static string _19_Floor { get { return "Floor"; } }
        internal static string _28_Door { get { return "Door"; } }
        internal static string _31_Window { get { return "Window"; } }

        internal static string _7_CreateYesToAllCaption { get { return "Create Parameters"; } }
        internal static string _8_CreateYesToAllMessage { get { return "Create every missing parameter without asking again?"; } }
        /// <summary>
        /// Joined as _10 start + parameter name + _9 end when the parameter is missing on a space,
        /// or + _12 end when it is missing on a room. The end texts begin with the closing quote.
        /// </summary>
        internal static string _10_CouldNotFindParameter_start { get { return "Could not find the parameter \""; } }
        internal static string _9_CouldNotFindParameter_end { get { return "\" on the space. Do you want to create it as a shared parameter?"; } }
        internal static string _12_CouldNotFindParameter_end { get { return "\" on the room. Do you want to create it as a shared parameter?"; } }
        internal static string _11_Caption { get { return "Room Parameter Extractor"; } }
        /// <summary>
        /// A comma and a space, for joining several names into one line.
        /// </summary>
        internal static string _11_Comma { get { return ", "; } }
        /// <summary>
        /// Joined as _13 start + parameter name + _14 end, and the end text says that writing stops
        /// there.
        /// </summary>
        internal static string _13_NotAbleToCreateParameter_start { get { return "Not able to create the parameter \""; } }
        internal static string _14_NotAbleToCreateParameter_end { get { return "\". No further parameters are written."; } }

        internal static string _15_RoomCeilingHeight { get { return "CeilingHeight"; } }
        internal static string _16_RoomCeilingMaterial { get { return "FloorMaterial"; } }
        internal static string _21_NotApplicable { get { return "Not applicable"; } }
        internal static string _22_Room_Parameter_Extractor_ReadMe { get { return "Room Parameter Extractor ReadMe"; } }

        /// <summary>
        /// These three keys are written in upper case, so they can equal an upper-cased name
        /// exactly; a mixed-case text such as _28_Door could not.
        /// </summary>
        internal static string _23_Comment { get { return "COMMENT"; } }
        internal static string _29_Doors { get { return "DOORS"; } }
        internal static string _30_Windows { get { return "WINDOWS"; } }

        /// <summary>
        /// Kept in mixed case, unlike the keys above.
        /// </summary>
        internal static string _24_WindowHeadHeight { get { return "Head Height"; } }
        internal static string _25_WindowSillHeight { get { return "Sill Height"; } }
        internal static string _28_WindowId { get { return "Id"; } }
        internal static string _36_DoorFinish { get { return "Door Finish"; } }
        internal static string _37_CeilingHeight { get { return "Height Offset From Level"; } }
    }
}
