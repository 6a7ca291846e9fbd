/*
 * Runs the cleaning flow inside the caller's transaction. It refuses workshared documents, shows a
 * processing window while it loads the saved content types and fills each one with the document's
 * matching elements, and restores the saved per-element choices. It then opens the cleaner dialog
 * and deletes what comes back enabled. The content lists are passed through every step and keyed
 * by their Name strings, so a group's name must match the strings tested here exactly. Groups
 * whose names match no branch keep an empty element list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RevitUtils;
using Application = RevitUtils.Application;

namespace ProjectCleaner
{
   public class ProjectCleanerProcessor
   {
      public static void CleanProject(Application revit)
      {
         bool ok = true;

         // A non-blank central file name is taken to mean the document is workshared. The method
         // returns before any window opens, so Execute commits an empty transaction.
         if (!string.IsNullOrWhiteSpace(revit.ActiveDocument.WorksharingCentralFilename))
         {
            MessageBox.Show(@"This tool will not work for documents that have worksharing enabled.  Please use a local " +
                            @"copy of this document for cleaning.  The changes can be synced using Synch With Central " +
                            @"and relinquishing.");

            return;
         }

         // The returned action closes the processing window once loading is done and before the
         // modal dialog opens.
         Action closeProcessing = ShowProcessing();

         List<ContentType> contentList = ContentType.Load();
         List<Element> elementList = revit.ActiveDocument.Elements;

         ProcessContent(contentList, elementList, revit);

         // ProcessContent rebuilt every element list with RemoveAll as its Enabled value. A second
         // Load reads the saved file again, so its element lists can restore the user's earlier
         // per-element choices over the fresh ones.
         CopyChildDefaults(contentList, ContentType.Load());

         closeProcessing();

         List<ContentType> pickedList;
         bool? dialogResult = ShowProjectCleaner(contentList, out pickedList);

         // dialogResult is a bool?, so only a true result runs the deletion; false or null skips
         // it.
         if (dialogResult == ok)
         {
            CleanProject(revit, pickedList);
         }
      }

      /// <summary>
      /// The windows are made in methods of their own, so CleanProject compiles where WPF can't be
      /// loaded. This one returns what closes the processing window.
      /// </summary>
      private static Action ShowProcessing()
      {
         WindowProcessing windowProcessing = new WindowProcessing();
         windowProcessing.Show();
         return windowProcessing.Close;
      }

      /// <summary>
      /// Returns the window's DialogResult, and the list it was left with.
      /// </summary>
      private static bool? ShowProjectCleaner(List<ContentType> contentList, out List<ContentType> contentTypes)
      {
         WindowProjectCleaner windowProjectCleaner = new WindowProjectCleaner(contentList);
         windowProjectCleaner.ShowDialog();
         // The list is read from the window after ShowDialog returns, so it holds the user's
         // edits.
         contentTypes = windowProjectCleaner.ContentTypes;
         return windowProjectCleaner.DialogResult;
      }

      /// <summary>
      /// Acts only on entries whose own flag and whose group's flag are both set. Shared Parameters
      /// entries carry only a name and are removed through Util.DeleteSharedParameters, one name
      /// per call. Unplaced Families and Types and Reference Revisions entries are passed over.
      /// Every other entry's Element is deleted from the active document.
      /// </summary>
      public static void CleanProject(Application revit, List<ContentType> contentList)
      {
         foreach (ContentType contentType in contentList)
         {
            if (contentType.Enabled)
            {
               foreach (ContentElement element in contentType.ElementList)
               {
                  if (element.Enabled)
                  {
                     if (contentType.Name != @"Shared Parameters" &&
                         contentType.Name != @"Unplaced Families and Types" &&
                         contentType.Name != @"Reference Revisions")
                     {
                        try
                        {
                           // An exception from one delete is caught and ignored, so the loop goes
                           // on to the next element and the surrounding transaction is not rolled
                           // back.
                           revit.ActiveDocument.Delete(element.Element);
                        }
                        catch
                        {
                        }
                     }
                     else if (contentType.Name == @"Shared Parameters")
                     {
                        Util.DeleteSharedParameters(revit, new List<string>{element.Name});
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Copies Enabled from contentList onto curContentList wherever the group names match and,
      /// within those groups, the element names match. Elements with no match keep their value. The
      /// group's own Enabled is copied even when none of its elements matched.
      /// </summary>
      public static void CopyChildDefaults(List<ContentType> curContentList, List<ContentType> contentList)
      {
         // this method corrects the defaults for new out Of the box types
         foreach (ContentType tempContentType in contentList)
         {
            foreach (ContentType contentType in curContentList)
            {
               if (tempContentType.Name == contentType.Name)
               {
                  foreach (ContentElement tempElement in tempContentType.ElementList)
                  {
                     foreach (ContentElement element in contentType.ElementList)
                     {
                        // For example, a saved Floor Plans entry "Level 1" with Enabled false sets
                        // every rebuilt "Level 1" to false, while a new "Level 2" keeps the
                        // RemoveAll value it was built with. If the saved list holds two "Level 1"
                        // entries, the later one wins.
                        if (element.Name == tempElement.Name)
                        {
                           element.Enabled = tempElement.Enabled;
                        }
                     }
                  }

                  contentType.Enabled = tempContentType.Enabled;
               }
            }
         }
      }

      /// <summary>
      /// Each group's list is cleared and refilled from the Util filter tied to its name, so
      /// entries read from the file never survive this step. Each new entry starts enabled only
      /// when the group's RemoveAll is set.
      /// </summary>
      public static void ProcessContent(List<ContentType> contentList, List<Element> elementList, Application revit)
      {
         foreach (ContentType contentType in contentList)
         {
            contentType.ElementList.Clear();
            if (contentType.Name == @"Floor Plans")
            {
               foreach (Element element in Util.GetFloorPlans(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Ceiling Plans")
            {
               foreach (Element element in Util.GetCeilingPlans(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"3D Views")
            {
               foreach (Element element in Util.Get3DPlans(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Elevation Views")
            {
               foreach (Element element in Util.GetElevationViews(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Section Views")
            {
               foreach (Element element in Util.GetSectionViews(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Drafting Views")
            {
               foreach (Element element in Util.GetDraftingViews(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Walkthroughs")
            {
               foreach (Element element in Util.GetWalkthroughs(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"All Other Views (Not on sheets)")
            {
               foreach (Element element in Util.GetAllOtherViews(elementList))
               {
                  // Only this group passes listType true, so its entries show the view type after
                  // the name.
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll, true));
               }
            }
            else if (contentType.Name == @"Legendss")
            {
               foreach (Element element in Util.GetLegends(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Schedules/Quantities")
            {
               foreach (Element element in Util.GetSchedules(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Sheets")
            {
               foreach (Element element in Util.GetSheets(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Linked Files")
            {
               foreach (Element element in Util.GetLinkedFiles(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Filters")
            {
               foreach (Element element in Util.GetFilters(elementList))
               {
                  contentType.ElementList.Add(new ContentElement(element, contentType.RemoveAll));
               }
            }
            else if (contentType.Name == @"Shared Parameters")
            {
               // Shared parameters are fetched from the Revit wrapper rather than from
               // elementList. They are stored by name only, with a null Element.
               foreach (string sharedParameter in Util.GetSharedParameters(revit))
               {
                  contentType.ElementList.Add(new ContentElement(sharedParameter, contentType.RemoveAll));
               }
            }
         }
      }
   }
}
