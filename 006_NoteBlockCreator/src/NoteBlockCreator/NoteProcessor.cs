/*
 * Reads note-block annotation symbols from the active Revit document, works out which view each
 * one belongs to, and writes numbered note lists into text notes on sheets.
 * GetNoteBlockAnnotations builds NoteBlockAnnotationContainer objects. AddChildrenAndCounts groups
 * same-numbered entries under one parent, and AuditProject reports duplicate and skipped numbers
 * per view. AddNoteBlock creates a text note and appends its element id to each symbol's "Note ID
 * Param". UpdateExistingNoteBlocks and UpdateNoteBlockSpacing later split that semicolon list to
 * find the text notes to rebuild. Before note text is built, the list is sorted with the
 * StringExtensions order token, so "2" comes before "10".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using RevitUtils;

namespace NoteBlockCreator
{
  public class NoteProcessor
  {
    /// <summary>
    /// Loads NoteBlock.rfa from the given folder. appPath is joined with a backslash, so a path
    /// that already ends in one gives a doubled separator.
    /// </summary>
    public static bool LoadAnnotationFamily(Application application, string appPath)
    {
      return application.ActiveDocument.LoadFamily(appPath + "\\NoteBlock.rfa");
    }

    /// <summary>
    /// True when a family of that name is loaded in the project.
    /// </summary>
    public static bool FamilyExists(Application application, string familyName)
    {
      // Compares Name exactly, so case and spacing must match, and returns at the first hit.
      foreach (Element element in application.ActiveDocument.get_Elements(typeof(Family)))
      {
        if (element.Name == familyName)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Returns one container per annotation symbol that has both "Note Number Param" and "NOTE".
    /// The view name comes first from the element id stored in "Owner ID", which is used only when
    /// it points at a sheet or a plan. Symbols whose ViewName is still the empty string are then
    /// found by scanning the contents of views, and that scan also writes the found view's id back
    /// to "Owner ID".
    /// </summary>
    public static List<NoteBlockAnnotationContainer> GetNoteBlockAnnotations(Application application)
    {
      List<NoteBlockAnnotationContainer> list = new List<NoteBlockAnnotationContainer>();

      foreach (Element element in application.ActiveDocument.get_Elements(typeof(AnnotationSymbol)))
      {
        AnnotationSymbol symbol = element as AnnotationSymbol;

        if (symbol.get_Parameter("Note Number Param") != null)
        {
          Parameter NumberParam = symbol.get_Parameter("Note Number Param");
          Parameter NoteParam = symbol.get_Parameter("NOTE");
          object owningElement;

          if (NumberParam != null && NoteParam != null)
          {
            list.Add(new NoteBlockAnnotationContainer()
            {
              Note = NoteParam.AsString(),
              Number = NumberParam.AsString(),
              Symbol = symbol
            });

            if (symbol.get_Parameter("Owner ID") != null)
            {
              Parameter owningParam = symbol.get_Parameter("Owner ID");
              // An empty id skips the lookup. A non-numeric value throws in Convert.ToInt32 and is
              // only written to the console, which leaves that container for the view scan below.
              if (owningParam.AsString() != string.Empty)
              {
                try
                {
                  ElementId id = new ElementId();
                  id.Value = Convert.ToInt32(owningParam.AsString());
                  owningElement = application.ActiveDocument.get_Element(id);
                  if (owningElement is ViewSheet)
                  {
                    // The container just added is the last one in the list, so it is updated in
                    // place.
                    list[list.Count - 1].ViewName = ((ViewSheet)owningElement).Name;
                  }
                  else if (owningElement is ViewPlan)
                  {
                    list[list.Count - 1].ViewName = ((ViewPlan)owningElement).Name;
                  }
                }
                catch (Exception e)
                {
                  Console.Write(e.Message);
                }
              }
            }
          }
        }
      }

      // nullList holds the same container objects as list, so a ViewName set by
      // UpdateListWithElements shows in the returned list. Matched entries are removed from
      // nullList only.
      List<NoteBlockAnnotationContainer> nullList = list.Where(e => e.ViewName == string.Empty).ToList();
      if (nullList.Count > 0)
      {
        Action hidePleaseWait = ShowPleaseWait();
        // Each view type is scanned twice, first the view named like the active view and then the
        // rest. UpdateListWithElements removes a container once it is found, so a symbol that
        // appears in the active view takes that view's name even if other views also contain it.
        List<Element> elements = application.ActiveDocument.get_Elements(typeof(ViewPlan));
        //First get everything in selected view
        foreach (Element el in elements)
        {
          ViewPlan viewPlan = el as ViewPlan;
          if (viewPlan.Name == application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, viewPlan);
          }
        }
        //Now do remainder
        foreach (Element el in elements)
        {
          ViewPlan viewPlan = el as ViewPlan;
          if (viewPlan.Name != application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, viewPlan);
          }
        }

        elements = application.ActiveDocument.get_Elements(typeof(ViewSection));
        //First get everything in selected view
        foreach (Element el in elements)
        {
          ViewSection viewSection = el as ViewSection;
          if (viewSection.Name == application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, viewSection);
          }
        }
        //Now do remainder
        foreach (Element el in elements)
        {
          ViewSection viewSection = el as ViewSection;
          if (viewSection.Name != application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, viewSection);
          }
        }

        // The generic View pass runs last, so it only sees containers that the plan and section
        // passes left unmatched.
        elements = application.ActiveDocument.get_Elements(typeof(View));
        //First get everything in selected view
        foreach (Element el in elements)
        {
          View view = el as View;
          if (view.Name == application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, view);
          }
        }
        //Now do remainder
        foreach (Element el in elements)
        {
          View view = el as View;
          if (view.Name != application.ActiveDocument.ActiveView.Name)
          {
            UpdateListWithElements(nullList, view);
          }
        }
        hidePleaseWait();
      }

      return list;
    }

    /// <summary>
    /// Shows the wait window and returns what hides it. The window is made here, not in
    /// GetNoteBlockAnnotations, so the gathering compiles where WPF can't be loaded.
    /// </summary>
    private static Action ShowPleaseWait()
    {
      WindowPleaseWait windowPleaseWait = new WindowPleaseWait();
      windowPleaseWait.Show();
      // The returned delegate is bound to this window instance and hides it rather than closing
      // it.
      return windowPleaseWait.Hide;
    }

    /// <summary>
    /// Gives vp's name to each container whose symbol is among vp's elements and stores vp's id in
    /// that symbol's "Owner ID". Later GetNoteBlockAnnotations calls resolve that id directly only
    /// when vp is a sheet or a plan. The matched container is then removed from list, and the Count
    /// check makes the method do nothing once every container is resolved.
    /// </summary>
    private static void UpdateListWithElements(List<NoteBlockAnnotationContainer> list, Element vp)
    {
      if (list.Count > 0)
      {
        List<Element> elemList;
        // Elements is read through the concrete view type. Anything that is neither a plan nor a
        // section is read as a View.
        if (vp is ViewPlan)
        {
          elemList = ((ViewPlan)vp).Elements;
        }
        else if (vp is ViewSection)
        {
          elemList = ((ViewSection)vp).Elements;
        }
        else
        {
          elemList = ((View)vp).Elements;
        }

        foreach (Element element in elemList)
        {
          // The match is remembered and removed after the inner loop, because removing from list
          // while enumerating it would throw.
          NoteBlockAnnotationContainer containerRemove = null;
          foreach (NoteBlockAnnotationContainer container in list)
          {
            if (element.Id == container.Symbol.Id)
            {
              container.ViewName = vp.Name;
              containerRemove = container;
              if (container.Symbol.get_Parameter("Owner ID") != null)
              {
                container.Symbol.get_Parameter("Owner ID").Set(vp.Id.ToString());
              }
            }
          }
          if (containerRemove != null)
          {
            list.Remove(containerRemove);
          }
        }
      }
    }

    /// <summary>
    /// Returns every sheet in the active document, typed as Element.
    /// </summary>
    public static List<Element> GetViewSheets(Application application)
    {
      List<Element> list = new List<Element>();

      foreach (Element element in application.ActiveDocument.get_Elements(typeof(ViewSheet)))
      {
        ViewSheet sheet = element as ViewSheet;
        list.Add(sheet);
      }

      return list;
    }

    /// <summary>
    /// For each view, builds the note text in the marker form produced by GetSpacingViewString and
    /// shows WindowUpdateSpacing modally with those strings and the matching TextNote objects. When
    /// several text notes belong to one view, the later id overwrites the earlier one in both
    /// dictionaries.
    /// </summary>
    public static void UpdateNoteBlockSpacing(Application application, List<NoteBlockAnnotationContainer> noteList)
    {
      Dictionary<string, List<string>> viewNoteBlockIDs = GetViewNoteBlockIDs(noteList);
      Dictionary<string, string> textNoteText = new Dictionary<string, string>();
      Dictionary<string, TextNote> textNoteElements = new Dictionary<string, TextNote>();
      foreach (string viewName in viewNoteBlockIDs.Keys)
      {
        foreach (string textNoteID in viewNoteBlockIDs[viewName])
        {
          try
          {
            ElementId id = new ElementId();
            id.Value = Convert.ToInt32(textNoteID);
            // An id that is not a TextNote gives null. Reading Text then throws into the catch
            // below, which skips that id.
            TextNote textNote = application.ActiveDocument.get_Element(id) as TextNote;
            // AddNoteBlock writes ". " after numbers only when addPeriod is set, so its presence
            // decides whether the rebuilt lines get it.
            bool padNumber = textNote.Text.IndexOf(". ") >= 0;
            string spaceString = GetSpaceString(textNote.Text);
            string newLineString = GetNewLineString(textNote.Text);

            try
            {
              // Sorting by order token puts "2" before "10". A failure, such as a null Number
              // making CompareTo throw, is ignored.
              noteList.Sort((e, x) => e.Number.GetAlphaNumericOrderToken().CompareTo(x.Number.GetAlphaNumericOrderToken()));
            }
            catch { }

            string contentString = GetSpacingViewString(noteList, viewName, padNumber);

            textNoteText[viewName] = contentString;
            textNoteElements[viewName] = textNote;
          }
          catch (Exception e)
          {
            Console.Write(e.Message);
          }
        }
      }

      try
      {
        WindowUpdateSpacing windowUpdateSpacing = new WindowUpdateSpacing(textNoteText, textNoteElements);
        windowUpdateSpacing.ShowDialog();
      }
      catch (Exception e)
      {
        Console.Write(e.Message);
      }

    }

    /// <summary>
    /// Rebuilds each view's note text with the gap and line-break style found in the existing text
    /// note. Where the result differs, WindowNoteContent asks whether to replace it. The dialog's
    /// NoteText is written instead of the generated string, so edits made there are kept. YesToAll
    /// writes every later note without asking, and NoToAll stops all remaining views.
    /// </summary>
    public static void UpdateExistingNoteBlocks(Application application, List<NoteBlockAnnotationContainer> noteList)
    {
      Dictionary<string, List<string>> viewNoteBlockIDs = GetViewNoteBlockIDs(noteList);
      bool yesToAll = false;

      foreach (string viewName in viewNoteBlockIDs.Keys)
      {
        foreach (string textNoteID in viewNoteBlockIDs[viewName])
        {
          try
          {
            ElementId id = new ElementId();
            id.Value = Convert.ToInt32(textNoteID);
            TextNote textNote = application.ActiveDocument.get_Element(id) as TextNote;
            // Number padding, gap and line breaks are all read from the current text, so the
            // regenerated note keeps its layout.
            bool padNumber = textNote.Text.IndexOf(". ") >= 0;
            string spaceString = GetSpaceString(textNote.Text);
            string newLineString = GetNewLineString(textNote.Text);

            try
            {
              noteList.Sort((e, x) => e.Number.GetAlphaNumericOrderToken().CompareTo(x.Number.GetAlphaNumericOrderToken()));
            }
            catch { }

            string contentString = GetViewString(noteList, viewName, padNumber, spaceString, newLineString);

            if(yesToAll)
            {
              // After YesToAll, notes are overwritten even when the text already matches.
              textNote.Text = contentString;
            }
            else if (textNote.Text != contentString)
            {
              WindowNoteContent windowUpdateSpacing = new WindowNoteContent(textNote.Text, contentString);
              windowUpdateSpacing.ShowDialog();
              if (windowUpdateSpacing.NoteUpdateValue == NoteUpdateValue.Yes || windowUpdateSpacing.NoteUpdateValue == NoteUpdateValue.YesToAll)
              {
                contentString = windowUpdateSpacing.NoteText;
              }
              // Any other dialog result leaves this note as it is and moves on to the next id.
              if (windowUpdateSpacing.NoteUpdateValue == NoteUpdateValue.Yes)
              {
                textNote.Text = contentString;
              }
              else if (windowUpdateSpacing.NoteUpdateValue == NoteUpdateValue.YesToAll)
              {
                textNote.Text = contentString;
                yesToAll = true;
              }
              else if (windowUpdateSpacing.NoteUpdateValue == NoteUpdateValue.NoToAll)
              {
                return;
              }
            }
          }
          catch (Exception e)
          {
            Console.Write(e.Message);
          }
        }
      }
    }

    /// <summary>
    /// Maps each view name to the distinct text-note ids listed in its symbols' "Note ID Param",
    /// which AddNoteBlock fills with "id;" entries. Example: one "L1" symbol with "101;205;" and
    /// another with "205;" give {"L1": ["101", "205"]}. The empty piece after each final ';' is
    /// skipped.
    /// </summary>
    private static Dictionary<string, List<string>> GetViewNoteBlockIDs(List<NoteBlockAnnotationContainer> noteList)
    {
      Dictionary<string, List<string>> viewsNoteID = new Dictionary<string, List<string>>();

      foreach (NoteBlockAnnotationContainer noteBlock in noteList)
      {
        Parameter ownerIDs = noteBlock.Symbol.get_Parameter("Note ID Param");
        if (ownerIDs != null)
        {
          string IDs = ownerIDs.AsString();
          if (IDs != null)
          {
            foreach (string id in IDs.Split(';'))
            {
              if (id != string.Empty)
              {
                List<string> viewID;
                if (viewsNoteID.ContainsKey(noteBlock.ViewName))
                {
                  viewID = viewsNoteID[noteBlock.ViewName];
                }
                else
                {
                  viewID = new List<string>();
                }
                if (!viewID.Contains(id))
                {
                  viewID.Add(id);
                }
                // Storing the list again is what adds a newly created list to the dictionary.
                viewsNoteID[noteBlock.ViewName] = viewID;
              }
            }
          }
        }
      }

      return viewsNoteID;
    }

    /// <summary>
    /// Returns the line break to put between note lines: one Environment.NewLine, plus one more
    /// each time the loop finds another break starting at i+1. With "\r\n", "A\r\n\r\nB" finds the
    /// first break at 1, so i=2. The next break is at 3 = i+1, so a second break is added; then
    /// i=3, the search from 4 finds none at 4, and two breaks are returned. Text that starts with a
    /// line break or has none keeps the single default.
    /// </summary>
    public static string GetNewLineString(string textNote)
    {
      string newLineString = Environment.NewLine;

      try
      {
        if (textNote.IndexOf(Environment.NewLine) > 0)
        {
          for (int i = textNote.IndexOf(Environment.NewLine) + 1; textNote.IndexOf(Environment.NewLine, i + 1) == i + 1; i++)
          {
            newLineString += Environment.NewLine;
          }
        }
      }
      catch { newLineString = Environment.NewLine; }

      return newLineString;
    }

    /// <summary>
    /// Counts the run of spaces after the first ". ", or else from the first space: "1.    Note"
    /// (". " and three spaces) gives three. Text with no space, or text ending inside the run, falls back to three spaces.
    /// </summary>
    public static string GetSpaceString(string textNote)
    {
      string spaceString = string.Empty;

      try
      {
        // A ". " at index 0 is not counted here and falls to the plain-space branch.
        if (textNote.IndexOf(". ") > 0)
        {
          for (int i = textNote.IndexOf(". ") + 2; textNote.Substring(i, 1) == " "; i++)
          {
            spaceString += " ";
          }
        }
        else
        {
          for (int i = textNote.IndexOf(" "); textNote.Substring(i, 1) == " "; i++)
          {
            spaceString += " ";
          }
        }
      }
      catch { spaceString = "   "; }

      return spaceString;
    }

    /// <summary>
    /// Builds "view:" followed by one line for each note of that view with a non-empty Note, in
    /// list order, then cuts the final separator. Example: view "L1", notes 1 "Paint" and 2 "Seal",
    /// numberPad true and three spaces give "L1:" NL "1.    Paint" NL "2.    Seal". With no
    /// matching notes only "L1:" remains, because the cut removes the header's separator.
    /// </summary>
    private static string GetViewString(List<NoteBlockAnnotationContainer> noteList, string viewName, bool numberPad, string spaceString, string newLineString)
    {
      string result = string.Empty;
      foreach (NoteBlockAnnotationContainer noteblock in noteList)
      {
        if (noteblock.ViewName == viewName && noteblock.Note != string.Empty)
        {
          result += noteblock.Number + (numberPad ? ". " : "") + spaceString + noteblock.Note + newLineString;
        }
      }
      result = viewName + ":" + newLineString + result;
      result = result.Substring(0, result.Length - newLineString.Length);

      return result;
    }

    /// <summary>
    /// Same layout as GetViewString, but with a fixed three-space gap and the literal "//-" in
    /// place of each line break. The Substring removes the last "//-" by its length of three, and
    /// with no matching notes it leaves just "view:".
    /// </summary>
    private static string GetSpacingViewString(List<NoteBlockAnnotationContainer> noteList, string viewName, bool numberPad)
    {
      string result = string.Empty;
      foreach (NoteBlockAnnotationContainer noteblock in noteList)
      {
        if (noteblock.ViewName == viewName && noteblock.Note != string.Empty)
        {
          result += noteblock.Number + (numberPad ? ". " : "") + "   " + noteblock.Note + "//-";
        }
      }
      result = viewName + ":" + "//-" + result;
      result = result.Substring(0, result.Length - 3);

      return result;
    }

    /// <summary>
    /// Creates one text note at the middle of the sheet outline listing every note in noteList,
    /// whatever its view. It records the new note's id in each symbol's "Note ID Param" so the
    /// update methods can find it later. The header uses the ViewName of the last note after
    /// sorting, so an empty list gives just ":" and the line break. Returns null for a null sheet
    /// or on any exception.
    /// </summary>
    public static TextNote AddNoteBlock(Application Application, ViewSheet sheet, List<NoteBlockAnnotationContainer> noteList, int indentSpaces, int lineSpaces, bool addPeriod)
    {
      if (sheet == null)
      {
        return null;
      }

      TextNote result;
      try
      {
        try
        {
          noteList.Sort((e, x) => e.Number.GetAlphaNumericOrderToken().CompareTo(x.Number.GetAlphaNumericOrderToken()));
        }
        catch { }

        // indentSpaces or lineSpaces of zero or less give no indent or no line break, so in the
        // second case lines run together.
        string indent = string.Empty;
        for (int i = 0; i < indentSpaces; i++)
        {
          indent += " ";
        }

        string newLineString = string.Empty;
        for (int i = 0; i < lineSpaces; i++)
        {
          newLineString += Environment.NewLine;
        }
        string contentString = string.Empty;
        string viewName = string.Empty;

        foreach (NoteBlockAnnotationContainer noteBlock in noteList)
        {
          // Unlike GetViewString, the trailing line break is kept. Example: indentSpaces 3,
          // lineSpaces 1, addPeriod true and note 1 "Paint" in "L1" give "L1:" NL "1.    Paint"
          // NL.
          contentString += noteBlock.Number + (addPeriod ? ". " : "") + indent + noteBlock.Note + newLineString;
          viewName = noteBlock.ViewName;
        }

        contentString = viewName + ":" + newLineString + contentString;

        // Takes the midpoint of the sheet outline in U and V, with Z fixed at 1.
        XYZ origin = new XYZ(((sheet.OutlineMaxU - sheet.OutlineMinU) / 2) + sheet.OutlineMinU, ((sheet.OutlineMaxV - sheet.OutlineMinV) / 2) + sheet.OutlineMinV, 1);
        TextNote note = Application.ActiveDocument.Create.NewTextNote(sheet, origin, contentString);

        foreach (NoteBlockAnnotationContainer noteBlock in noteList)
        {
          Parameter PPMAssetNumber = noteBlock.Symbol.get_Parameter("Note ID Param");
          string noteString = PPMAssetNumber.AsString();
          if (noteString == null)
          {
            noteString = string.Empty;
          }
          // Ids are appended, not replaced, so a symbol listed in several note blocks keeps each
          // text note's id.
          noteString += note.Id.ToString() + ";";
          PPMAssetNumber.Set(noteString);
        }

        result = note;
      }
      catch
      {
        result = null;
      }

      return result;
    }

    /// <summary>
    /// Groups the notes by Number and returns one entry per number, with the other same-numbered
    /// symbols attached as Children and NumberOfOccurences as text. Numbers whose symbols carry
    /// different non-empty notes are not grouped; each of those entries is returned on its own with
    /// "0".
    /// </summary>
    public static List<NoteBlockAnnotationContainer> AddChildrenAndCounts(List<NoteBlockAnnotationContainer> noteList)
    {
      List<NoteBlockAnnotationContainer> parentList = new List<NoteBlockAnnotationContainer>();
      Dictionary<string, List<NoteBlockAnnotationContainer>> NoteDictionary = new Dictionary<string, List<NoteBlockAnnotationContainer>>();

      //Create Dictionary by number
      foreach (NoteBlockAnnotationContainer element in noteList)
      {
        element.NumberOfOccurences = string.Empty;
        List<NoteBlockAnnotationContainer> NoteDictByNumberElement = new List<NoteBlockAnnotationContainer>();
        if (NoteDictionary.ContainsKey(element.Number))
        {
          NoteDictByNumberElement = NoteDictionary[element.Number];
        }
        NoteDictByNumberElement.Add(element);
        NoteDictionary[element.Number] = NoteDictByNumberElement;
      }

      foreach (string number in NoteDictionary.Keys)
      {
        List<NoteBlockAnnotationContainer> elements = NoteDictionary[number];

        if (elements.Count == 1)
        {
          elements[0].NumberOfOccurences = "1";
          parentList.Add(elements[0]);
        }
        else if (elements.Count > 0)
        {
          // After this scan, isParent is set when any symbol has a non-empty note, and notSameNote
          // when two non-empty notes differ. note keeps the first non-empty note.
          bool isParent = false;
          bool notSameNote = false;
          string note = string.Empty;
          foreach (NoteBlockAnnotationContainer item in elements)
          {
            if (item.Note != string.Empty)
            {
              if (note != string.Empty && note != item.Note)
              {
                notSameNote = true;
              }
              else
              {
                isParent = true;
                note = item.Note;
              }
            }
          }
          // When all notes are empty, the first symbol becomes the parent of the rest, so three
          // symbols give "3".
          if (!isParent)
          {
            NoteBlockAnnotationContainer firstEl = elements[0];
            elements.RemoveAt(0);
            foreach (NoteBlockAnnotationContainer item in elements)
            {
              firstEl.Children.Add(item);
            }
            firstEl.NumberOfOccurences = Convert.ToString(firstEl.Children.Count + 1);
            parentList.Add(firstEl);
          }
          else
          {
            //now get parent and add children
            List<NoteBlockAnnotationContainer> children = new List<NoteBlockAnnotationContainer>();
            NoteBlockAnnotationContainer parent = null;

            // With one shared note, the first symbol carrying it is the parent and every other
            // symbol, empty or not, becomes a child. With differing notes, every symbol is listed
            // separately. Example: notes "", "Paint", "Paint" give the second symbol as parent
            // with two children and "3"; "Paint", "Seal", "" give three entries of "0".
            foreach (NoteBlockAnnotationContainer element in elements)
            {
              if (element.Note != string.Empty & notSameNote)
              {
                element.NumberOfOccurences = "0";
                parentList.Add(element);
              }
              else if ((element.Note == string.Empty || parent != null) && notSameNote == false)
              {
                children.Add(element);
              }
              else if (element.Note == string.Empty & notSameNote)
              {
                element.NumberOfOccurences = "0";
                parentList.Add(element);
              }
              else if (element.Note != string.Empty && parent == null)
              {
                parent = element;
                // This count is replaced below once Children is assigned.
                element.NumberOfOccurences = (elements.Count).ToString();
              }
            }
            // parent is set only when no notes conflict, because the first branch takes
            // conflicting non-empty notes.
            if (parent != null)
            {
              parent.Children = children;
              parent.NumberOfOccurences = Convert.ToString(parent.Children.Count + 1);
              parentList.Add(parent);
            }
          }
        }
      }

      return parentList;
    }

    /// <summary>
    /// Groups notes by ViewName. For each view it reports each repeated Number string and each gap
    /// in the sorted distinct NumericNumber values.
    /// </summary>
    public static List<ErrorContainer> AuditProject(List<NoteBlockAnnotationContainer> notesList)
    {
      List<ErrorContainer> errorList = new List<ErrorContainer>();

      Dictionary<string, List<NoteBlockAnnotationContainer>> noteDictionary = new Dictionary<string, List<NoteBlockAnnotationContainer>>();

      foreach (NoteBlockAnnotationContainer note in notesList)
      {
        if (noteDictionary.ContainsKey(note.ViewName))
        {
          noteDictionary[note.ViewName].Add(note);
        }
        else
        {
          noteDictionary[note.ViewName] = new List<NoteBlockAnnotationContainer>();
          noteDictionary[note.ViewName].Add(note);
        }
      }

      foreach (string key in noteDictionary.Keys)
      {
        List<string> foundNumbers = new List<string>();
        List<double> foundNumbersAsNumbers = new List<double>();
        foreach (NoteBlockAnnotationContainer note in noteDictionary[key])
        {
          // Each repeat after the first adds its own error, so three "4"s give two duplicate
          // errors.
          if (foundNumbers.Contains(note.Number))
          {
            errorList.Add(new ErrorContainer() { Error = "On '" + key + "', duplicate " + note.Number });
          }
          else
          {
            foundNumbers.Add(note.Number);
          }
          if (!foundNumbersAsNumbers.Contains(note.NumericNumber))
          {
            foundNumbersAsNumbers.Add(note.NumericNumber);
          }
        }

        foundNumbersAsNumbers.Sort();
        if (foundNumbersAsNumbers.Count > 0)
        {
          double checkNumber = foundNumbersAsNumbers[0];
          // On a gap, the expected value is reported, checkNumber advances and i-- retries the
          // same entry. Example: 1, 2, 5 reports skipped 3 and skipped 4, then 5 matches.
          for (int i = 1; i < foundNumbersAsNumbers.Count; i++)
          {
            if (foundNumbersAsNumbers[i] != checkNumber + 1)
            {
              errorList.Add(new ErrorContainer() { Error = "On '" + key + "', skipped number " + Convert.ToString(checkNumber + 1) });
              checkNumber++;
              i--;
            }
            else
            {
              checkNumber++;
            }
          }
        }
      }
      return errorList;
    }
  }

  /// <summary>
  /// Builds sort keys for natural ordering. Each number is replaced by a length symbol followed by
  /// its digits without leading zeros, so comparing the keys as strings orders numbers by size.
  /// </summary>
  public static class StringExtensions
  {
    /// <summary>
    /// The first alternative matches a whole run of digits bounded by non-digits or the string
    /// ends. ExplicitCapture means the unnamed groups capture nothing, so only each Match's Index
    /// and Length are used.
    /// </summary>
    private static Regex m_alphaNumericPattern = new Regex(@"(?:(?<=\D|^)\d+(?=\D|$))|(\d+)(\.)(\d+)", RegexOptions.Compiled | RegexOptions.ExplicitCapture);
    private static Regex m_hexPattern = new Regex(@"(0x)(\d+)(\.)(\d+)", RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.ExplicitCapture | RegexOptions.IgnoreCase);
    /// <summary>
    /// Writes one character '1' to '9' for 1 to 9 digits. Longer runs get '9', then the length of
    /// (digitCount - 10) written out, then that number, so 12 digits give "912". Callers always
    /// pass at least 1.
    /// </summary>
    private static void AppendLengthSymbol(StringBuilder builder, int digitCount)
    {
      const char EscapeChar = '9';
      const string HashLengthTable = "123456789";

      if (digitCount <= HashLengthTable.Length)
      {
        builder.Append(HashLengthTable[digitCount - 1]);
      }
      else
      {
        builder.Append(EscapeChar);
        string digitCountStr = (digitCount - HashLengthTable.Length - 1).ToString();
        builder.Append(digitCountStr.Length.ToString());
        builder.Append(digitCountStr);
      }
    }
    public static string GetAlphaNumericOrderToken(this string s)
    {
      return GetAlphaNumericOrderToken(s, false);
    }
    public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns)
    {
      return GetAlphaNumericOrderToken(s, includeHexPatterns, true);
    }
    /// <summary>
    /// Returns null for null and returns a string with no match unchanged. Example: "A9" gives "A19
    /// 1" and "A10" gives "A210 1", so A9 sorts first. "007" gives "17 3" and "7" gives "17 1", so
    /// the padded form sorts after the plain one through the pad symbols added after the space.
    /// </summary>
    public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns, bool ignoreZeroPadding)
    {
      if (s == null)
        return s;

      MatchCollection matches;
      if (includeHexPatterns)
      {
        matches = m_hexPattern.Matches(s);
      }
      else
      {
        matches = m_alphaNumericPattern.Matches(s);
      }

      if (matches.Count == 0)
        return s;

      var symbol = new StringBuilder(s.Length + matches.Count * 2);
      int numDigits, numIdStart, copyStart = 0;
      StringBuilder numPadLength = null;
      if (ignoreZeroPadding)
      {
        numPadLength = new StringBuilder(matches.Count);
      }
      foreach (Match match in matches)
      {
        symbol.Append(s, copyStart, match.Index - copyStart);

        numDigits = match.Length;
        int padLength = 0;
        if (ignoreZeroPadding)
        {
          // Leading zeros are skipped but at least one digit is kept, so "000" becomes "0" with
          // padLength 2.
          for (; padLength + 1 < numDigits && s[match.Index + padLength] == '0'; padLength++) ;
          numDigits -= padLength;
        }

        // symbolic length is written before the actual number
        AppendLengthSymbol(symbol, numDigits);

        numIdStart = match.Index + padLength;
        symbol.Append(s, numIdStart, match.Length - padLength);

        // padLength + 1 keeps the symbol at 1 or more when there is no padding.
        if (ignoreZeroPadding)
          AppendLengthSymbol(numPadLength, padLength + 1);

        copyStart = match.Index + match.Length;
      }
      symbol.Append(s, copyStart, s.Length - copyStart);

      if (ignoreZeroPadding)
      {
        symbol.Append(' ');
        symbol.Append(numPadLength);
      }

      return symbol.ToString();
    }
  }
}
