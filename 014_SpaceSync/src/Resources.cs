namespace SpaceSync
{
    /// <summary>
    /// Texts of the message boxes and the error report of SpaceSync.
    /// </summary>
    public static class Resources
    {
        public static string ERROR_MSG => "SpaceSync stopped with an error. Please send this report to {0}.";

        public static string CONTACT_PERSON => "your BIM support";

        public static string UPDATED_N_SPACES_SUCCESSFULLY => "The spaces were updated successfully.";

        public static string NO_ROOMS_FOUND_IN_LINK => "No rooms were found in the linked model.";

        public static string SELECT_A_ROOM_TO_BE_MAPPED => "Select a room or room tag in the current model to be mapped.";

        public static string NO_ELEMENT_WAS_SELECTED => "No element was selected.";

        public static string GIVEN_ELEMENT_IS_NOT_VALID => "The selected element is neither a room nor a room tag.";

        public static string MAPPED_ROOMS_CHECK_NAME => "Select the room of the linked model that matches the selected room:";

        public static string MAPPING_ROOMS_DIFFERENT_SIZED_WARNING => "The two rooms differ in area. Map them anyway?";

        public static string TITLE_MSG => "SpaceSync";

        /// <summary>
        /// Upper case: the caller looks for it in the upper-cased type name of each instance; a link
        /// instance's type is named after the linked model file.
        /// </summary>
        public static string LINK_INSTANCE => ".RVT";

        public static string CHOOSE_AN_UNMAPPED_ROOM => "Choose a room in the list first.";
    }
}
