namespace SpaceSync.Localization
{
    /// <summary>
    /// Texts of the SpaceSync windows.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Followed by the name of the active view.
        /// </summary>
        public static string WindowSpaceSynchronize_AllOn => "All in view ";

        /// <summary>
        /// Followed by the number of selected spaces and ")".
        /// </summary>
        public static string WindowSpaceSynchronize_Selected => "Current selection (";

        public static string WindowRoomMapping_NotAssigned => "Not assigned";

        public static string WindowRoomMapping_Hint => "Select the linked room for this room:";

        /// <summary>
        /// WindowRoomMapping_1 + room name + WindowRoomMapping_2 is the duplicate warning; Yes goes
        /// back to the mapping.
        /// </summary>
        public static string WindowRoomMapping_1 => "The room \"";

        public static string WindowRoomMapping_2 => "\" is mapped more than once. Do you want to correct the mapping?";

        public static string WindowRoomMapping_3 => "Duplicate mapping";
    }
}
