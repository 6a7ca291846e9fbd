/*
 * Keeps a process-wide record of status entries, each pairing an integer code with a text. The
 * list is static and shared by every caller, and each access locks on the list itself. Register
 * starts a fresh record for a command run, after which Add appends entries and GetCount and GetAt
 * read them back by position.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using IDSUtils.General;
using NoteBlockCreator.Properties;
using System.Collections.Generic;

internal sealed class StatusMessage
{
    private int code;
    private string text;

    /// <summary>
    /// Every read and write takes a lock on this list.
    /// </summary>
    private static readonly List<StatusMessage> entries = new List<StatusMessage>();

    public int GetCode()
    {
        return code;
    }

    private void SetCode(int value)
    {
        code = value;
    }

    public string GetText()
    {
        return text;
    }

    private void SetText(string value)
    {
        text = value;
    }

    /// <summary>
    /// The constructor and setters are private, so an entry cannot be changed after Add or Register
    /// creates it.
    /// </summary>
    private StatusMessage(int code, string text)
    {
        SetCode(code);
        SetText(text);
    }

    public static void Add(int code, string text)
    {
        lock (entries)
        {
            entries.Add(new StatusMessage(code, text));
        }
    }

    public static void Clear()
    {
        lock (entries)
        {
            entries.Clear();
        }
    }

    public static int GetCount()
    {
        lock (entries)
        {
            return entries.Count;
        }
    }

    /// <summary>
    /// The index must lie between 0 and GetCount() minus 1; otherwise the list indexer throws.
    /// </summary>
    public static StatusMessage GetAt(int index)
    {
        lock (entries)
        {
            return entries[index];
        }
    }

    public delegate void EntryHandler(StatusMessage message);

    /// <summary>
    /// Starts the record of a command run on the document: the list is cleared and the document's
    /// title is the first entry.
    /// </summary>
    public static void Register(Document document)
    {
        lock (entries)
        {
            entries.Clear();
            // Code 0 marks the title entry.
            entries.Add(new StatusMessage(0, document.Title));
        }
    }
}
