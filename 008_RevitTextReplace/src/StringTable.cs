using System;

namespace RevitTextReplace
{
    /// <summary>
    /// The form's strings, kept behind numbers. No table ships with the module, so each number
    /// stands for itself: its digits are the text.
    /// </summary>
    internal static class StringTable
    {
        public static string be(int id)
        {
            return id.ToString();
        }
    }
}
