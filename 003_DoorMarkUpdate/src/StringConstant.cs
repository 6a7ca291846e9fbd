namespace DoorMarkUpdate
{
    /// <summary>
    /// Fixed texts of the door mark update.
    /// </summary>
    public static class StringConstant
    {
        /// <summary>
        /// Prefix of the label showing the number of listed doors.
        /// </summary>
        public const string Count = "Count: ";

        /// <summary>
        /// Text of the error report; {0} is a line break.
        /// </summary>
        public const string NaviageReportErrorHelp = "Door Mark Update stopped with an error.{0}Please send this report to your support contact.";
    }
}
