/*
 * Fixed English texts for an error report, each returned by a read-only property.
 */
namespace NoteBlockCreator.Properties
{
    /// <summary>
    /// Texts of the error report.
    /// </summary>
    internal static class Resources
    {
        internal static string ErrorReportMessage
        {
            // This is a composite format string, so a caller must supply one argument for {0}.
            get { return "An unhandled exception was reported by {0}."; }
        }

        internal static string RevitApplicationName
        {
            get { return "Note Block Creator"; }
        }
    }
}
