/*
 * Exposes a few Revit built-in parameter enum values as plain integers, converted once when the
 * class is first used, so callers can compare parameter ids as numbers.
 */
using System;

namespace RevitUtils
{
    public class BuiltInParameter
    {
        public BuiltInParameter()
        { }

        public static int TEXT_TEXT = Convert.ToInt32(Autodesk.Revit.DB.BuiltInParameter.TEXT_TEXT);
        public static int VIEW_PHASE = Convert.ToInt32(Autodesk.Revit.DB.BuiltInParameter.VIEW_PHASE);
        public static int ROOM_NAME = Convert.ToInt32(Autodesk.Revit.DB.BuiltInParameter.ROOM_NAME);
        public static int ROOM_PHASE = Convert.ToInt32(Autodesk.Revit.DB.BuiltInParameter.ROOM_PHASE);
    }
}
