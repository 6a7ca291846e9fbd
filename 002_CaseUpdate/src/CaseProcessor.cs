/*
 * Turns a list of elements into ElementCaseInfo rows, one or more for each element whose text can
 * be read. BuildCaseInfoList walks the list once and, for each element, tries a fixed chain of
 * RevitUtils text extractors in order, rooms first and the instance Comments parameter last. The
 * first extractor that returns non-null text sets the row's CaseTypes value and ends the chain for
 * that element. The family type mark is the exception: it adds a row and lets the chain go on.
 * Rooms and spaces are tracked by id, so each gets one row however many tags point at it. An
 * exception inside one extractor block is swallowed and the next block is tried; only a failure
 * outside the loop shows the error dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitUtils;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using System.Windows;
using BIMAssist;

namespace CaseUpdate
{
    /// <summary>
    /// Holds no state, and its only working method is static, so callers use BuildCaseInfoList
    /// without creating an instance.
    /// </summary>
    public class CaseProcessor
    {
        public CaseProcessor()
        { }

        #region Public Methods

        /// <summary>
        /// Returns the rows in the order the elements appear in list. Each row's Id is the
        /// element's own Id, so a tag's row points at the tag and not at its room. Every row starts
        /// with FixedText empty, Matched false and UpdateText true. AdditionalInfo is copied from
        /// levName, which only the room and space blocks set. If something fails outside the
        /// per-element blocks, such as a null list failing in the foreach, the error dialog is
        /// shown and an empty list is returned.
        /// </summary>
        public static List<ElementCaseInfo> BuildCaseInfoList(List<Element> list)
        {
            string levName = string.Empty;
            List<ElementCaseInfo> ret = new List<ElementCaseInfo>();

            try
            {
                // Ids of the rooms and spaces already listed. A room reached through several tags,
                // or through a tag and the room element itself, gets a row only for the first
                // element in list that points at it.
                List<int> roomsProcessed = new List<int>();
                List<int> spacesProcessed = new List<int>();
                ret = new List<ElementCaseInfo>();

                foreach (Element el in list)
                {
                    // Reset for each element so that a level name found for one room or space
                    // never carries into the next element's rows.
                    levName = string.Empty;
                    try
                    {
                        // A null result falls through to the space block. A non-null result makes
                        // this a room row, or no row at all if the room was already listed.
                        string textroom = RevitUtils.RevitUtils.GetTextFromRoom(el);
                        if (textroom != null)
                        {
                            Room room = null;
                            // The room comes from the tag when el is a RoomTag with a room, and
                            // otherwise from el itself.
                            RoomTag roomtag = el as RoomTag;
                            if (roomtag != null)
                            {
                                room = roomtag.Room;
                            }

                            // If el gives no room either way, room stays null, room.Id below
                            // throws, the empty catch swallows the exception, and the space block
                            // is tried next.
                            if (room == null)
                            {
                                room = el as RevitUtils.Room;
                            }
                            
                            // Example: a RoomTag for room 42 and the room 42 element are both in
                            // list. Whichever comes first adds a row and puts 42 into
                            // roomsProcessed; the other is skipped here.
                            if (!roomsProcessed.Contains(room.Id))
                            {
                                // A missing level or level name leaves AdditionalInfo as the empty
                                // string.
                                if (room.Level != null && room.Level.Name != null)
                                {
                                    levName = room.Level.Name;
                                }

                                roomsProcessed.Add(room.Id);
                                ret.Add(
                                    new ElementCaseInfo
                                    {
                                        Id = el.Id,
                                        FixedText = string.Empty,
                                        AdditionalInfo = levName,
                                        Text = textroom,
                                        Type = CaseTypes.Room,
                                        Matched = false,
                                        UpdateText = true
                                    });
                            }

                            // This continue sits inside the non-null branch, so an element whose
                            // room was already listed also skips every later extractor and
                            // produces no row.
                            continue;
                        }
                    }
                    catch
                    { }

                    // Follows the same steps as the room block, for spaces and space tags, with
                    // spacesProcessed keeping each space to one row.
                    try
                    {
                        string textspace = RevitUtils.RevitUtils.GetTextFromSpace(el);
                        if (textspace != null)
                        {
                            Space space = null;
                            SpaceTag spacetag = el as SpaceTag;
                            if (spacetag != null)
                            {
                                space = spacetag.Space;
                            }

                            if (space == null)
                            {
                                space = el as Space;
                            }

                            // If el is neither a SpaceTag with a space nor a Space, space is null
                            // here, and the exception drops through to the text-note block.
                            if (!spacesProcessed.Contains(space.Id))
                            {
                                if (space.Level != null && space.Level.Name != null)
                                {
                                    levName = space.Level.Name;
                                }

                                spacesProcessed.Add(space.Id);
                                ret.Add(
                                    new ElementCaseInfo
                                    {
                                        Id = el.Id,
                                        FixedText = string.Empty,
                                        AdditionalInfo = levName,
                                        Text = textspace,
                                        Type = CaseTypes.Space,
                                        Matched = false,
                                        UpdateText = true
                                    });
                            }

                            // An already-listed space also ends the chain here, adding nothing.
                            continue;
                        }
                    }
                    catch
                    { }

                    // From this block on, rows are not deduplicated: every element that an
                    // extractor accepts gets its own row, even when several share the same text.
                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromTextNoteType(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.TextNote,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    // Annotation text is tried only after text-note text, so an element that both
                    // calls accept is recorded as TextNote.
                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetAnnotationText(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.AnnotationText,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    // The area-tag block runs only when neither the room nor the space extractor
                    // accepted the element.
                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromAreaTag(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.AreaTag,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        // This is the only extractor block without continue. An element with a
                        // type mark gets a FamilyInstanceTypeMark row and still runs the
                        // family-instance block; if that returns null, it runs the later blocks
                        // too, so it can end up with two or more rows.
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromFamilyInstanceTypeMark(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.FamilyInstanceTypeMark,
                                    Matched = false,
                                    UpdateText = true
                                });
                        }
                    }
                    catch
                    { }

                    // For a family instance that also has a type mark, this adds a second row with
                    // the same Id and then continues, so its Comments parameter is never read.
                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromFamilyInstance(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.FamilyInstance,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    // View name, level name, sheet name, wall type and view title on sheet are
                    // tried in this order, and the first non-null result wins for any element that
                    // gets this far.
                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromViewName(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.ViewName,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromLevelName(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.LevelName,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromViewSheetName(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.ViewSheet,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        string titleCaseText = RevitUtils.RevitUtils.GetTextFromWallType(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.WallType,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        // This is the last text extractor; an element that none of them accepted
                        // goes on to the Comments parameter below.
                        string titleCaseText = RevitUtils.RevitUtils.GetTitleTextOnViewSheet(el);
                        if (titleCaseText != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = titleCaseText,
                                    Type = CaseTypes.ViewTitleOnSheet,
                                    Matched = false,
                                    UpdateText = true
                                });

                            continue;
                        }
                    }
                    catch
                    { }

                    try
                    {
                        // Reached only when no earlier extractor matched or after the type-mark
                        // check. Any element carrying a Comments parameter gets a row, even when
                        // its value is empty (no value is read as empty text).
                        Parameter p = el.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS);
                        if (p != null)
                        {
                            ret.Add(
                                new ElementCaseInfo
                                {
                                    Id = el.Id,
                                    FixedText = string.Empty,
                                    AdditionalInfo = levName,
                                    Text = p.AsString() ?? string.Empty,
                                    Type = CaseTypes.NoteBlockParameter,
                                    Matched = false,
                                    UpdateText = true
                                });
                        }
                    }
                    catch
                    { }
                }
            }
            catch (Exception e)
            {
                // Reached only for failures outside the per-element try blocks, since each of
                // those has its own empty catch.
                CaseUpdateCommand.ShowErrorDialog(e);
                // Discards any rows gathered before the failure, so callers get either the full
                // list or an empty one.
                ret = new List<ElementCaseInfo>();
            }

            return ret;
        }
        #endregion
    }
}
