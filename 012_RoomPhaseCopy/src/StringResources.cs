using System;

namespace RoomPhaseCopy
{
    /// <summary>
    /// Strings kept behind numbers. No table ships with the module, so each number stands for
    /// itself: its digits are the text.
    /// </summary>
    public static class StringResources
    {
        public static string at(int id)
        {
            return id.ToString();
        }
    }
}
