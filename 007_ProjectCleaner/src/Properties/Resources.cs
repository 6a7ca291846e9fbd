/*
 * Fixed texts of the Project Cleaner window, each returned as a constant string from a read-only
 * property.
 */
namespace ProjectCleaner.Properties
{
   /// <summary>
   /// Texts of the Project Cleaner window.
   /// </summary>
   internal static class Resources
   {
      internal static string MessageParametersSaved
      {
         get { return @"The settings were saved as the defaults."; }
      }

      internal static string MessageCleanProject
      {
         get { return @"The ticked elements will be deleted from the project. Continue?"; }
      }

      internal static string ButtonTextClean
      {
         get { return @"Clean"; }
      }

      internal static string ContentTypeName_Project_Browser
      {
         get { return @"Project Browser"; }
      }

      internal static string MessageDeletingViewWarning
      {
         get { return @"Views open in the project browser will be deleted. Continue?"; }
      }

      internal static string CheckBoxTextRemoveAll
      {
         // This is only the opening half of a check box label. CheckBoxTextClose supplies the
         // closing parenthesis, and the caller joins whatever text goes between them.
         get { return @"Remove all ("; }
      }

      internal static string CheckBoxTextClose
      {
         get { return @")"; }
      }
   }
}
