/*
 * Finds text in a Revit model and rewrites it. FindElements picks a scope (the current selection,
 * the active view or the whole document) and runs GetText on each element in it. GetText asks a
 * set of extractors, one per kind of element (text parameters, views, area tags, annotation
 * symbols, rooms, family instances and walls), to build FindTextResult entries, and duplicates are
 * dropped as they are added. ReplaceText later walks the document, pairs each element with the
 * results that carry its Id, and passes each pair to the parameter, room, view and area-tag
 * writers, each of which acts only when its own condition holds. Matching and replacing build the
 * same pattern: an escaped literal or a raw regex, optional \b word bounds and optional
 * case-insensitivity.
 */
using System;
using System.Collections.Generic;

using System.Text.RegularExpressions;
using RevitUtils;
using MessageBox = System.Windows.Forms.MessageBox;

namespace RevitTextReplace
{
    public class ModelTextReplace
    {
        /// <summary>
        /// Set only by the Application constructor. The parameterless constructor leaves it null,
        /// so ReplaceText and SelectionExists need the other constructor; the static methods take
        /// the Application as an argument instead.
        /// </summary>
        Application revit;
        public ModelTextReplace(Application application)
        {
            revit = application;
        }
        public ModelTextReplace()
        {

        }

        /// <summary>
        /// Compares every document element with every entry in replaceList, so the cost grows with
        /// elements times results. Type-mark results carry the type's Id, so they pair with the
        /// WallType or FamilySymbol element rather than the instance. Room results found through a
        /// tag carry the room's Id, so they pair with the Room.
        /// </summary>
        public void ReplaceText(string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx, List<FindTextResult> replaceList)
        {
            foreach (Element element in revit.ActiveDocument.Elements)
            {
                foreach (FindTextResult fr in replaceList)
                {
                    // One element can match several results, for example a room whose name and
                    // number both matched. Each result gets its own ReplaceTextOnElement call.
                    if (fr.Id == element.Id)
                    {
                        ReplaceTextOnElement(fr, element, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                    }

                }
            }
        }

        /// <summary>
        /// True when at least one element is selected in the active document.
        /// </summary>
        public bool SelectionExists()
        {
            if (revit.ActiveDocument.Selection.IsEmpty)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The results come back in discovery order, with duplicates removed by
        /// ListContainsResults. If an exception occurs, it is reported and the results gathered so
        /// far are still returned.
        /// </summary>
        public static List<FindTextResult> FindElements(Application application, string findText, bool matchCase, bool matchWholeWord, bool useRegEx, bool useSelection, bool inView)
        {
            List<FindTextResult> results = new List<FindTextResult>();
            try
            {
                // With an empty search string, no scan runs and the list comes back empty.
                if (findText == string.Empty)
                {
                    return results;
                }

                if (useSelection)
                {
                    // This records whether any selected element was an IndependentTag. Such a tag
                    // is still scanned, and the warning is shown once, after the loop, rather than
                    // once per tag.
                    bool tag = false;
                    foreach (Element element in application.ActiveDocument.Selection.Elements)
                    {

                        if (element is IndependentTag)
                        {
                            tag = true;
                        }
                        foreach (FindTextResult result in GetText(element, findText, matchCase, matchWholeWord, useRegEx))
                        {
                            if (!ListContainsResults(results, result))
                            {
                                results.Add(result);
                            }
                        }
                    }
                    if (tag)
                    {
                        MessageBox.Show("Select the original object, not the tag");
                    }
                }
                else
                {
                    // This branch runs only when useSelection is false, so inView limits the
                    // search to the active view's elements; otherwise the whole document is
                    // searched.
                    if (inView)
                    {
                        foreach (Element element in application.ActiveDocument.ActiveView.Elements)
                        {

                            foreach (FindTextResult result in GetText(element, findText, matchCase, matchWholeWord, useRegEx))
                            {
                                if (!ListContainsResults(results, result))
                                {


                                    results.Add(result);
                                }
                            }
                        }
                    }

                    else
                    {
                        foreach (Element element in application.ActiveDocument.Elements)
                        {

                            foreach (FindTextResult result in GetText(element, findText, matchCase, matchWholeWord, useRegEx))
                            {
                                if (!ListContainsResults(results, result))
                                {


                                    results.Add(result);
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception is reported here instead of being rethrown, so the caller always
                // gets a list back.
                ControllerTextReplace.ReportError(ex);
            }

            return results;


        }

        /// <summary>
        /// Duplicates are judged by the (Id, InstanceId, Type) triple. This lets every wall or family
        /// instance that shares one type mark appear as its own entry. It also keeps a room's name
        /// and number results apart, because only the number result sets InstanceId.
        /// </summary>
        public static bool ListContainsResults(List<FindTextResult> textList, FindTextResult result)
        {
            foreach (FindTextResult text in textList)
            {
                // This is a linear scan, so adding n results takes on the order of n² comparisons.
                if (text.Id == result.Id && text.InstanceId == result.InstanceId && text.Type == result.Type)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The extractors run in a fixed order, and each one ignores elements of kinds it does not
        /// handle. The first three return at most one result each and are added only when non-null.
        /// The last four append to the list themselves and can add several results for one element,
        /// such as a family instance's Mark and its Type Mark. On an exception the error is
        /// reported and null is returned.
        /// </summary>
        public static List<FindTextResult> GetText(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            try
            {
                List<FindTextResult> results = new List<FindTextResult>();
                FindTextResult result = null;
                result = GetTextFromTextNote(element, findText, matchCase, matchWholeWord, useRegEx);


                if (result != null)
                {
                    results.Add(result);
                }

                result = GetTextFromView(element, findText, matchCase, matchWholeWord, useRegEx);


                if (result != null)
                {
                    results.Add(result);
                }

                result = GetTextFromAnnotationSymbol(element, findText, matchCase, matchWholeWord, useRegEx);


                if (result != null)
                {
                    results.Add(result);
                }

                GetTextFromRoom(element, findText, matchCase, matchWholeWord, useRegEx, results);
                GetTextFromFamilyInstance(element, findText, matchCase, matchWholeWord, useRegEx, results);
                // This overload handles AnnotationSymbol. The earlier overload, called above with
                // the same name, handles AreaTag.
                GetTextFromAnnotationSymbol(element, findText, matchCase, matchWholeWord, useRegEx, results);
                GetTextFromWall(element, findText, matchCase, matchWholeWord, useRegEx, results);


                return results;
            }
            catch (Exception ex)
            {
                ControllerTextReplace.ReportError(ex);
            }

            return null;
        }

        /// <summary>
        /// Matches the Type Mark of the wall's WallType. The result's Id is the type and its
        /// InstanceId is the wall, so each wall that shares the mark becomes its own entry, while
        /// the replace writes to the shared type parameter.
        /// </summary>
        private static void GetTextFromWall(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx, List<FindTextResult> op)
        {

            Wall wall = element as Wall;
            if (wall != null && wall.ObjectType != null)
            {


                WallType wt = wall.ObjectType as WallType;
                if (wt != null)
                {
                    // Any exception while reading the parameter is swallowed, so that wall just
                    // yields no result.
                    try
                    {

                        Parameter p = wt.get_Parameter("Type Mark");
                        if (p != null)
                        {
                            // IsMatch returns false for a null AsString, so an unset Type Mark is
                            // skipped.
                            if (IsMatch(p.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                            {
                                FindTextResult r = new FindTextResult();

                                r.Description = p.AsString();
                                r.Type = "WallType";

                                r.Id = wt.Id;
                                r.InstanceId = element.Id;
                                r.Selected = true;
                                r.Parameter = p;
                                op.Add(r);
                            }


                        }
                    }
                    catch { }

                }




            }
        }

        /// <summary>
        /// Handles AreaTag. It matches the tagged area's name with the number suffix removed, and
        /// it sets no Parameter, so the replace later goes through ReplaceTextOnAreaTag.
        /// </summary>
        private static FindTextResult GetTextFromAnnotationSymbol(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            FindTextResult FindTextResult = null;
            AreaTag areaTag = element as AreaTag;
            if (areaTag != null)
            {
                try
                {

                    string str = areaTag.Area.Name;

                    if (str.Contains(areaTag.Area.Number))
                    {
                        // The number and one character before it are dropped from the end. For
                        // example, with the name "Lobby 12" and the number "12", the length is 8,
                        // 8 − 1 − 2 = 5, and the result is "Lobby". The check looks for the number
                        // anywhere in the name, but the cut is always taken from the end.
                        str = str.Substring(0, str.Length - 1 - areaTag.Area.Number.Length);
                    }


                    if (IsMatch(str, findText, matchCase, matchWholeWord, useRegEx))
                    {
                        FindTextResult = new FindTextResult { Description = str, Type = "AreaType", Id = element.Id, Selected = true };



                    }

                }
                catch
                {
                }
            }
            return FindTextResult;
        }

        /// <summary>
        /// Checks three string parameters on an AnnotationSymbol: Family Name on its type, and Mark
        /// and Room Number on the instance. Each parameter is used only when it is writable and has
        /// a value. Each match becomes its own result under the element's Id, with a distinct Type,
        /// so ListContainsResults keeps all three.
        /// </summary>
        private static void GetTextFromAnnotationSymbol(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx, List<FindTextResult> FindTextResults)
        {

            AnnotationSymbol annotationSymbol = element as AnnotationSymbol;

            if (annotationSymbol != null)
            {
                try
                {

                    // The value comes from AnnotationSymbolType, so writing it changes every
                    // symbol of that type, not just this one.
                    Parameter p = annotationSymbol.AnnotationSymbolType.get_Parameter("Family Name");

                    if (p != null)
                    {
                        if (!p.IsReadOnly)
                        {

                            if (p.AsString() != null && IsMatch(p.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                            {
                                FindTextResult r = new FindTextResult();


                                r.Description = p.AsString();
                                r.Type = "AnnotationSymbolText";
                                r.Id = element.Id;
                                r.Selected = true;
                                r.Parameter = p;
                                FindTextResults.Add(r);
                            }
                        }

                    }



                    // The following checks still run when Family Name was absent or did not match.
                    // Only an exception stops the remaining lookups for this element.
                    Parameter pr = annotationSymbol.get_Parameter("Mark");
                    if (pr != null)
                    {
                        if (!pr.IsReadOnly)
                        {
                            if (pr.AsString() != null && IsMatch(pr.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                            {
                                FindTextResult r = new FindTextResult();


                                r.Description = pr.AsString();
                                r.Type = "AnnotationInstanceMark";
                                r.Id = element.Id;
                                r.Selected = true;
                                r.Parameter = pr;
                                FindTextResults.Add(r);
                            }
                        }
                    }

                    Parameter prr = annotationSymbol.get_Parameter("Room Number");
                    if (prr != null)
                    {
                        if (!prr.IsReadOnly)
                        {
                            if (prr.AsString() != null && IsMatch(prr.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                            {
                                FindTextResult r = new FindTextResult();


                                r.Description = prr.AsString();
                                r.Type = "Tag";
                                r.Id = element.Id;
                                r.Selected = true;
                                r.Parameter = prr;
                                FindTextResults.Add(r);
                            }
                        }
                    }


                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Type is "SheetName" when the view name matches, with the view name as Description, and
        /// "SheetNumber" when only the "Sheet Name" parameter matches, with that parameter and its
        /// text, so the replace goes to the parameter.
        /// </summary>
        private static FindTextResult GetTextFromView(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            FindTextResult FindTextResult = null;
            // Every View is checked, not only sheets. A missing "Sheet Name" parameter leaves p
            // null, and then only the view name can match.
            View viw = element as View;
            if (viw != null)
            {
                try
                {

                    Parameter p = viw.get_Parameter("Sheet Name");

                    if (IsMatch(viw.ViewName, findText, matchCase, matchWholeWord, useRegEx) || (p != null && IsMatch(p.AsString(), findText, matchCase, matchWholeWord, useRegEx)))
                    {
                        FindTextResult r = new FindTextResult();

                        // When both the view name and the parameter match, the view name wins, and
                        // the parameter match is not reported.
                        if (IsMatch(viw.ViewName, findText, matchCase, matchWholeWord, useRegEx))
                        {
                            r.Description = viw.ViewName;
                            r.Type = "SheetName";
                        }
                        else
                        {
                            r.Description = p.AsString();
                            r.Type = "SheetNumber";
                            // Because Parameter is set, ReplaceTextOnParameter writes this result
                            // and ReplaceTextOnView skips it.
                            r.Parameter = p;
                        }
                        r.Id = element.Id;
                        r.Selected = true;
                        FindTextResult = r;
                    }

                }
                catch
                {
                }
            }
            return FindTextResult;
        }

        /// <summary>
        /// Produces up to two results. The instance Mark uses the element's Id, and its Type is the
        /// instance's Name. The symbol's Type Mark uses the symbol's Id, with the instance as its
        /// InstanceId. Unlike Mark, Type Mark is not checked for IsReadOnly.
        /// </summary>
        private static void GetTextFromFamilyInstance(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx, List<FindTextResult> FindTextResults)
        {

            FamilyInstance fi = element as FamilyInstance;
            if (fi != null)
            {
                try
                {
                    Parameter p = fi.get_Parameter("Mark");
                    if (p != null)
                    {
                        if (!p.IsReadOnly)
                        {
                            if (p.AsString() != null)
                            {
                                if (IsMatch(p.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                                {
                                    FindTextResult r = new FindTextResult();


                                    r.Description = p.AsString();
                                    // Type holds the instance's name here rather than a fixed tag,
                                    // so two Mark results for one element can differ by Type only
                                    // when the names differ.
                                    r.Type = fi.Name;
                                    r.Id = element.Id;
                                    r.Selected = true;
                                    r.Parameter = p;
                                    FindTextResults.Add(r);
                                }
                            }
                        }
                    }

                    if (fi.ObjectType != null)
                    {
                        FamilySymbol fs = fi.ObjectType as FamilySymbol;
                        if (fs != null)
                        {


                            // A null AsString fails IsMatch, so an unset Type Mark gives no
                            // result.
                            Parameter pr = fs.get_Parameter("Type Mark");
                            if (pr != null && IsMatch(pr.AsString(), findText, matchCase, matchWholeWord, useRegEx))
                            {
                                FindTextResult r = new FindTextResult();


                                r.Description = pr.AsString();
                                r.Type = "FamilyInstance";
                                r.Id = fs.Id;
                                r.InstanceId = element.Id;
                                r.Selected = true;
                                r.Parameter = pr;
                                FindTextResults.Add(r);
                            }

                        }
                    }


                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Accepts either a RoomTag, which resolves to its room, or a Room itself. Results are
        /// keyed on the room's Id, so a room and its tag that are both in scope produce the same
        /// entries, and FindElements removes the duplicates.
        /// </summary>
        private static void GetTextFromRoom(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx, List<FindTextResult> FindTextResults)
        {
            Room r = null;
            RoomTag rt = element as RoomTag;
            if (rt != null)
            {
                r = rt.Room;
            }
            if (r == null)
            {
                r = element as Room;
            }

            if (r != null)
            {


                // The match runs on the full Name, but the Description shown is trimmed by
                // GetRoomText. Neither result sets Parameter, so the replace goes through
                // ReplaceTextOnRoom.
                if (IsMatch(r.Name, findText, matchCase, matchWholeWord, useRegEx))
                {
                    FindTextResult ft = new FindTextResult();

                    ft.Description = GetRoomText(r, r.Name);
                    ft.Type = "RoomName";
                    ft.Id = r.Id;
                    ft.Selected = true;

                    FindTextResults.Add(ft);
                }

                if (IsMatch(r.Number, findText, matchCase, matchWholeWord, useRegEx))
                {
                    FindTextResult ft = new FindTextResult();

                    ft.Description = r.Number;
                    ft.Type = "RoomNumber";
                    ft.Id = r.Id;
                    ft.InstanceId = r.Id;
                    ft.Selected = true;

                    FindTextResults.Add(ft);
                }
            }
        }

        /// <summary>
        /// Treats any element that has a TEXT_TEXT parameter and a category as text. Only a
        /// writable parameter with a non-null value can produce a result.
        /// </summary>
        private static FindTextResult GetTextFromTextNote(Element element, string findText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            FindTextResult FindTextResult = null;

            if (element.get_Parameter(BuiltInParameter.TEXT_TEXT) != null && element.Category != null)
            {
                try
                {
                    Parameter p = element.get_Parameter(BuiltInParameter.TEXT_TEXT);
                    if (p != null && !p.IsReadOnly)
                    {
                        string text = element.get_Parameter(BuiltInParameter.TEXT_TEXT).AsString();
                        if (text != null && IsMatch(text, findText, matchCase, matchWholeWord, useRegEx))
                        {
                            FindTextResult = new FindTextResult { Description = text, Type = "Text", Id = element.Id, Selected = true, Parameter = p };



                        }
                    }
                }
                catch
                {
                }
            }
            return FindTextResult;
        }

        /// <summary>
        /// The four writers are called in order, and each decides by itself whether the result
        /// applies. A result with a Parameter is written through the parameter. Room, view and
        /// area-tag results without one are written by their own writers. A null Description
        /// becomes empty first, so later steps receive a string.
        /// </summary>
        public void ReplaceTextOnElement(FindTextResult result, Element element, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            try
            {
                if (result.Description == null)
                {
                    result.Description = string.Empty;
                }

                ReplaceTextOnParameter(result, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                ReplaceTextOnRoom(result, element, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                ReplaceTextOnView(result, element, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                ReplaceTextOnAreaTag(result, element, findText, replaceText, matchCase, matchWholeWord, useRegEx);

            }
            catch (Exception ex)
            {
                ControllerTextReplace.ReportError(ex);
            }
        }

        /// <summary>
        /// Runs for any result paired with an AreaTag, whatever its Type. The name is rebuilt from
        /// the number-trimmed text, so the old number suffix is not written back into Area.Name.
        /// </summary>
        private void ReplaceTextOnAreaTag(FindTextResult result, Element element, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            AreaTag areaTag = element as AreaTag;
            if (areaTag != null)
            {
                string str = areaTag.Area.Name;
                if (str.Contains(areaTag.Area.Number))
                {
                    str = str.Substring(0, str.Length - 1 - areaTag.Area.Number.Length);
                }


                if (result.UseLocalText)
                {
                    // With UseLocalText set, the result's Description is written as is, and
                    // findText and replaceText are ignored.
                    areaTag.Area.Name = result.Description;

                }
                else
                {
                    areaTag.Area.Name = MatchAndReplaceText(str, findText, replaceText, matchCase, matchWholeWord, useRegEx);


                }
            }
        }

        private void ReplaceTextOnView(FindTextResult result, Element element, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            View viw = element as View;
            // A result that carries the "Sheet Name" parameter was written by ReplaceTextOnParameter.
            if (viw != null && result.Parameter == null)
            {


                if (result.UseLocalText)
                {
                    viw.ViewName = result.Description;
                }
                else
                {
                    // The replacement runs on the view's current name, not on the Description
                    // stored at search time.
                    viw.ViewName = MatchAndReplaceText(viw.ViewName, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                }
            }
        }

        /// <summary>
        /// Only rooms are handled here. The result's Type picks the field: "RoomName" rewrites the
        /// name, and any other type rewrites the number. The current name is trimmed through
        /// GetRoomText before the replacement runs, so the number suffix is not written back.
        /// </summary>
        private void ReplaceTextOnRoom(FindTextResult result, Element element, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            Room room = element as Room;
            if (room != null)
            {
                if (result.Type == "RoomName")
                {
                    string str;
                    if (result.UseLocalText)
                    {
                        str = result.Description;
                    }
                    else
                    {
                        // The trimmed current name is the input. For example, "Office 101" with
                        // number "101" is cut to "Office" before the replacement runs.
                        str = MatchAndReplaceText(GetRoomText(room, room.Name), findText, replaceText, matchCase, matchWholeWord, useRegEx);
                    }


                    room.Name = str;
                }
                else
                {
                    if (result.UseLocalText)
                    {
                        room.Number = result.Description;
                    }
                    else
                    {
                        // Any Type other than "RoomName", including "RoomNumber", lands here.
                        room.Number = MatchAndReplaceText(room.Number, findText, replaceText, matchCase, matchWholeWord, useRegEx);
                    }
                }

            }
        }

        /// <summary>
        /// The replacement runs on the Description captured when the search was made, not on the
        /// parameter's current value, and the outcome is passed to Set.
        /// </summary>
        private void ReplaceTextOnParameter(FindTextResult result, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            if (result.Parameter != null)
            {
                if (result.UseLocalText)
                {
                    ((Parameter)result.Parameter).Set(result.Description);
                }
                else
                {
                    ((Parameter)result.Parameter).Set(MatchAndReplaceText(result.Description, findText, replaceText, matchCase, matchWholeWord, useRegEx));
                }
            }
        }

        /// <summary>
        /// If the number appears anywhere in str, the number's length plus one character are cut
        /// from the end. For example, "Hall 7" with number "7" has length 6, 6 − 1 − 1 = 4, and the
        /// result is "Hall". If the number is not found, str is returned unchanged.
        /// </summary>
        private static string GetRoomText(Room room, string str)
        {
            if (str.Contains(room.Number))
            {
                str = str.Substring(0, str.Length - 1 - room.Number.Length);
            }

            return str;
        }

        /// <summary>
        /// Matches the text and replace it with new one.
        /// </summary>
        /// <param name="replaceText">Replace text.</param>
        /// <param name="text">Text to search.</param>
        public string MatchAndReplaceText(string text, string findText, string replaceText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            try
            {

                string pattern;
                // Without matchCase, IgnoreCase is added. Compiled is used on every call even
                // though a new Regex is built each time.
                RegexOptions options = (matchCase) ? RegexOptions.Compiled : RegexOptions.Compiled | RegexOptions.IgnoreCase;
                // With useRegEx off, the find text is escaped, so "a.b" becomes the pattern a\.b
                // and matches only a literal dot.
                string find = (useRegEx) ? findText : Regex.Escape(findText);

                if (matchWholeWord)
                {
                    pattern = @"\b" + find + @"\b";
                }
                else
                {
                    pattern = find;
                }

                // replaceText is passed as a .NET replacement string, so sequences such as $1 or
                // $$ inside it are substitutions even when useRegEx is off.
                Regex r = new Regex(pattern, options);

                // Replace matches.
                text = r.Replace(text, replaceText);

                return text;
            }
            catch (Exception ex)
            {
                ControllerTextReplace.ReportError(ex);
            }

            // This is reached only after a reported exception, such as an invalid user regex.
            // Callers then receive null as the new text.
            return null;

        }

        /// <summary>
        /// Checks whether the text matches the find text.
        /// </summary>
        /// <param name="text">Text to search.</param>
        public static bool IsMatch(string text, string findText, bool matchCase, bool matchWholeWord, bool useRegEx)
        {
            // Builds the same pattern as MatchAndReplaceText, so anything IsMatch finds can be
            // replaced the same way. For example, findText "ab" with matchWholeWord gives \bab\b,
            // which matches "ab cd" but not "abc".
            try
            {
                if (text == null)
                {
                    return false;

                }
                string pattern;
                RegexOptions options = (matchCase) ? RegexOptions.Compiled : RegexOptions.Compiled | RegexOptions.IgnoreCase;
                string find = (useRegEx) ? findText : Regex.Escape(findText);

                if (matchWholeWord)
                {
                    pattern = @"\b" + find + @"\b";
                }
                else
                {
                    pattern = find;
                }

                Regex r = new Regex(pattern, options);

                return r.IsMatch(text);
            }
            catch (Exception ex)
            {
                ControllerTextReplace.ReportError(ex);
            }

            // An invalid pattern is reported and counted as no match, so the search keeps going.
            // The report is raised once per text tested.
            return false;

        }

        /// <summary>
        /// Takes a raw integer id and builds an ElementId from it. Views are refused with a
        /// message. For any other element, the selection is cleared before the element is added, so
        /// it becomes the only selected item, and then the element is shown.
        /// </summary>
        public static void SelectAndShowObject(Application revit, int id)
        {
            try
            {
                ElementId eid = new ElementId();
                eid.Value = id;
                Element e = revit.ActiveDocument.get_Element(eid);
                if (e is View)
                {
                    MessageBox.Show("This is a view, cannot be selected");
                }
                else
                {
                    revit.ActiveDocument.Selection.Elements.Clear();
                    revit.ActiveDocument.Selection.Elements.Add(e);
                    revit.ActiveDocument.ShowElements(eid);
                }
            }
            catch (Exception ex)
            {
                ControllerTextReplace.ReportError(ex);
            }
        }
    }
}
