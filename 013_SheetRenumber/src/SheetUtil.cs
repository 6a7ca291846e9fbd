using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RevitUtils;
using Application = RevitUtils.Application;

namespace SheetRenumber
{
    public class SheetUtil
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SheetUtil() { }

        /// <summary>
        /// Get all the sheets that will be remunbered and sort them
        /// </summary>
        /// <param name="application"></param>
        /// <returns></returns>
        public static List<SheetContainer> GetSheets(Application application)
        {
            List<SheetContainer> sheetList = new List<SheetContainer>();

            var sheetElements = application.ActiveDocument.get_Elements(typeof(ViewSheet));
            
            // Add a new SheetContainer for each ViewSheet in the Revit Document
            foreach (Element element in sheetElements)
            {
                SheetContainer sC = new SheetContainer((ViewSheet)element);
                sheetList.Add(sC);
            }

            // Sort the sheets by their current number
            sheetList.Sort((a, b) => a.Number.CompareTo(b.Number));

            // Starting number for sheets that will be updated.
            int i = 1;
            // Order is the 1-based position after sorting by current number, so sheets "A2", "A1"
            // and "B1" get Order 2, 1 and 3.
            foreach (SheetContainer sC in sheetList)
            {
                sC.Order = i;
                i++;
            }

            return sheetList;
        }

        /// <summary>
        /// The main method to actually update the sheets.  First, prefix the sheet number with an underscore
        /// and then give it the new sheet number
        /// </summary>
        /// <param name="sheetList"></param>
        public static void UpdateSheet(List<SheetContainer> sheetList)
        {
            // First iterate through and all update the sheet numbers with an underscore prefix
            foreach (SheetContainer sC in sheetList)
            {
                // Every sheet is moved out of the way first, so no new number collides with a
                // sheet that still holds its old number.
                sC.Sheet.SheetNumber = "_" + sC.Sheet.SheetNumber;
            }

            // Now iterate through in reverse, and update the sheet numbers to the "new" sheet number.  
            // the underscore prefix is intended to ensure there is no overlap in sheet numbers during final regen.
            for (int i = sheetList.Count - 1; i >= 0; i--)
            {
                SheetContainer sC = sheetList[i];
                // NewNumber values must also differ from each other, because the prefix only
                // separates them from the old numbers. An exception here propagates to Execute,
                // which rolls back.
                sC.Sheet.SheetNumber = sC.NewNumber;
            }
        }
    }

}
