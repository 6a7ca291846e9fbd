/*
 * Holds the named groups of project content the cleaner offers, each with an on/off flag, a
 * remove-all flag and a list of entries. The whole list is persisted as XML under the user's
 * roaming application data folder. GetDefaults builds the built-in groups with every flag off,
 * Save overwrites the file, and Load merges the saved file with the defaults by group name. The
 * group names also serve as keys that ProjectCleanerProcessor matches against, so the strings must
 * stay identical in both places.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using RevitUtils;

namespace ProjectCleaner
{
   [Serializable]
   public class ContentType
   {
      /// <summary>
      /// Both paths are fixed once, when the class is first used. The folder is created by Save if
      /// it is missing.
      /// </summary>
      public static string ParameterStoragePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\IDS";
      public static string ParameterFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\IDS\ProjectCleaner.cln";

      /// <summary>
      /// Public field so that XmlSerializer writes it; each entry keeps only its Name and Enabled.
      /// </summary>
      public List<ContentElement> ElementList;

      public ContentType()
      {
         Enabled = false;
         Name = string.Empty;
         ElementList = new List<ContentElement>();
      }

      public ContentType(string name)
      {
         Name = name;
         Enabled = false;
         ElementList = new List<ContentElement>();
      }

      public bool Enabled { get; set; }
      public bool RemoveAll { get; set; }
      public string Name { get; set; }

      public static List<ContentType> GetDefaults()
      {
         List<ContentType> defaults = new List<ContentType>();
         defaults.Add(new ContentType(@"Floor Plans"));
         defaults.Add(new ContentType(@"Ceiling Plans"));
         defaults.Add(new ContentType(@"3D Views"));
         defaults.Add(new ContentType(@"Elevation Views"));
         defaults.Add(new ContentType(@"Section Views"));
         defaults.Add(new ContentType(@"Drafting Views"));
         defaults.Add(new ContentType(@"Walkthroughs"));
         defaults.Add(new ContentType(@"All Other Views (Not on sheets)"));
         defaults.Add(new ContentType(@"Legendss"));
         defaults.Add(new ContentType(@"Schedules/Quantities"));
         defaults.Add(new ContentType(@"Sheets"));
         defaults.Add(new ContentType(@"Reference Revisions"));
         defaults.Add(new ContentType(@"Unplaced Families and Types"));
         defaults.Add(new ContentType(@"View Templates"));
         defaults.Add(new ContentType(@"Linked Files"));
         // Filters is offered only when the executing assembly's full name contains either of
         // these strings.
         if (Assembly.GetExecutingAssembly().FullName.Contains(@"Standard") ||
             Assembly.GetExecutingAssembly().FullName.Contains(@"Premium"))
         {
            defaults.Add(new ContentType(@"Filters"));
         }
         defaults.Add(new ContentType(@"Shared Parameters"));

         return defaults;
      }

      public static void Save(List<ContentType> contentList)
      {
         XmlSerializer serializer = new XmlSerializer(typeof(List<ContentType>));
         StringWriter writer = new StringWriter(new StringBuilder());
         // Serializing into memory before touching the file means an exception here leaves the
         // previous file in place.
         serializer.Serialize(writer, contentList);

         if (!Directory.Exists(ParameterStoragePath))
         {
            Directory.CreateDirectory(ParameterStoragePath);
         }

         if (File.Exists(ParameterFilePath))
         {
            File.Delete(ParameterFilePath);
         }

         File.WriteAllText(ParameterFilePath, writer.ToString());
         writer.Close();
      }

      /// <summary>
      /// The list starts from the defaults. A saved file then replaces it, and any default whose
      /// name is absent from the file is appended at the end. Saved groups that are unknown to the
      /// defaults are kept. With no file, the defaults come back unchanged.
      /// </summary>
      public static List<ContentType> Load()
      {
         List<ContentType> contentList = GetDefaults();
         List<ContentType> loadedList;
         List<string> loadedNames;

         XmlSerializer serializer = new XmlSerializer(typeof (List<ContentType>));
         loadedNames = new List<string>();

         if (Directory.Exists(ParameterStoragePath) && File.Exists(ParameterFilePath))
         {
            StringReader writer = new StringReader(File.ReadAllText(ParameterFilePath));
            loadedList = (List<ContentType>) serializer.Deserialize(writer);
            foreach (ContentType loadedElement in loadedList)
            {
               loadedNames.Add(loadedElement.Name);
            }

            // For example, a file saved by a build without Filters gains a disabled Filters group
            // as its last item.
            foreach (ContentType element in contentList)
            {
               if (!loadedNames.Contains(element.Name))
               {
                  loadedList.Add(element);
               }
            }

            contentList = loadedList;
         }

         return contentList;
      }
   }
}
