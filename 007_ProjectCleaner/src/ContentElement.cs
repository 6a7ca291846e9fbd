/*
 * Pairs a Revit element with a display name and an on/off flag that the cleaner reads to decide
 * what to remove. XmlSerializer writes only Name and Enabled, because Element is ignored, so
 * reloaded entries have no element until they are rebuilt. The parameterless constructor is what
 * XmlSerializer needs to create them.
 */
using System.Xml.Serialization;
using RevitUtils;

namespace ProjectCleaner
{
   public class ContentElement
   {
      private bool enabled;
      private string name;

      [XmlIgnore]
      public Element Element;

      public ContentElement(Element element, bool enabled)
      {
         Enabled = enabled;
         Name = element.Name;
         Element = element;
      }

      /// <summary>
      /// When listType is true, the view type is appended after the element name. This is used for
      /// the mixed group of other views.
      /// </summary>
      public ContentElement(Element element, bool enabled, bool listType)
      {
         Enabled = enabled;
         if (listType)
         {
            Name = element.Name + @" (" + element.ViewType;
         }
         else
         {
            Name = element.Name;
         }
         Element = element;
      }

      /// <summary>
      /// Used for shared parameters, which are handled by name only, so Element stays null.
      /// </summary>
      public ContentElement(string name, bool enabled)
      {
         Enabled = enabled;
         Name = name;
         Element = null;
      }

      public ContentElement()
      {
      }

      public bool Enabled
      {
         get { return enabled; }
         set { enabled = value; }
      }

      public string Name
      {
         get { return name; }
         set { name = value; }
      }
   }
}
