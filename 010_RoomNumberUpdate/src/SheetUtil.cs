/*
 * Loads the active document's sheets into containers ordered by sheet number, and later writes the
 * edited numbers back to the sheets.
 */
using System.Collections.Generic;
using RevitUtils;

namespace RoomNumberUpdate
{
  public class SheetUtil
  {
    public SheetUtil() { }

    public static List<SheetContainer> GetSheets(RevitUtils.Application application)
    {
      // Collect our sheets
      List<SheetContainer> sheetList = new List<SheetContainer>();

      foreach (Element sheet in application.ActiveDocument.get_Elements(typeof(ViewSheet)))
      {
        SheetContainer sheetContainer = new SheetContainer((ViewSheet)sheet);
        sheetList.Add(sheetContainer);
      }

      sheetList.Sort((SheetContainer e, SheetContainer s) =>
      {
        return e.Number.CompareTo(s.Number);
      });

      // Initialize sheet order
      int order = 1;
      foreach (SheetContainer sheet in sheetList)
      {
        // Order runs from 1 to n in string order of sheet number, so "A10" sorts before "A9".
        sheet.Order = order;
        order++;
      }

      return sheetList;
    }

    public static void UpdateSheet(List<SheetContainer> sheetList)
    {
      foreach (SheetContainer sheet in sheetList)
      {
        // First moves every sheet off its current number. This way a new number that equals
        // another sheet's old number does not clash while the sheets are renumbered one by one.
        sheet.Sheet.SheetNumber = "XXXXXXXXXXXXXXXXXXXXX" + sheet.Sheet.SheetNumber;
      }

      // Move backwards in the sheet numbering, this will remove (most) instances of duplicates
      for (int sheetIndex = sheetList.Count - 1; sheetIndex >= 0; sheetIndex--)
      {
        SheetContainer sheet = sheetList[sheetIndex];
        // Assigning the new numbers in reverse list order follows the existing comment above.
        sheet.Sheet.SheetNumber = sheet.NewNumber;
      }
    }
  }
}
