// Stand-in for the host API's message box (Autodesk.Revit.UI.TaskDialog): Show writes the title and the
// text to the console, where the host program shows its output, and returns at once.
using System;

namespace Autodesk.Revit.UI
{
    public enum TaskDialogResult { None, Ok, Cancel, Retry, Yes, No, Close, CommandLink1, CommandLink2, CommandLink3, CommandLink4 }

    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine("[" + title + "] " + mainInstruction);
            return TaskDialogResult.Close;
        }
    }
}
