/*
 * Copies name and number onto MEP spaces, only for spaces in the given phase. Each space that has
 * a room takes the room's name and number, but only if the room is in that phase. A space with no
 * room falls back to its "Mapped Area Name" and "Mapped Area Number" parameters.
 */
using RevitUtils;
using System.Collections.Generic;

namespace SpaceSync
{
    public class SpaceProcessor
    {
        public static void UpdateSpaces(List<Space> spaceList, Application application, string phaseName)
        {
            Parameter parameter1 = null;
            foreach (Space space in spaceList)
            {
                // A space whose Phase parameter is present but doesn't resolve to a Phase named
                // phaseName is skipped. A space with no Phase parameter is not filtered.
                Parameter parameter2 = space.get_Parameter("Phase");
                if (parameter2 != null)
                {
                    ElementId elementIdValue = parameter2.AsElementId();
                    if (!(application.ActiveDocument.get_Element(elementIdValue) is Phase phase) || phase.Name != phaseName)
                        continue;
                }
                // With a room, both the room's phase and the space's phase must equal phaseName
                // before anything is written.
                if (space.Room != null)
                {
                    parameter1 = space.Room.get_Parameter("Phase");
                    if (parameter1 != null)
                    {
                        ElementId elementIdValue = parameter1.AsElementId();
                        if ((application.ActiveDocument.get_Element(elementIdValue) as Phase).Name == phaseName)
                        {
                            space.get_Parameter(BuiltInParameter.ROOM_NAME).Set(space.Room.get_Parameter(BuiltInParameter.ROOM_NAME).AsString());
                            space.Number = space.Room.Number;
                        }
                    }
                }
                else
                {
                    Parameter parameter3 = space.get_Parameter("Mapped Area Name");
                    Parameter parameter4 = space.get_Parameter("Mapped Area Number");
                    // Both mapped parameters must exist. Otherwise the space is left unchanged.
                    if (parameter3 != null && parameter4 != null)
                    {
                        space.get_Parameter(BuiltInParameter.ROOM_NAME).Set(parameter3.AsString());
                        space.Number = parameter4.AsString();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true on the first point equal to _xyz in all three coordinates, compared
        /// exactly, and false for an empty list.
        /// </summary>
        private static bool CompareBuildingCorners(List<XYZ> spaceList, XYZ _xyz)
        {
            foreach (XYZ xyz in spaceList)
            {
                if (_xyz.X == xyz.X && _xyz.Y == xyz.Y && _xyz.Z == xyz.Z)
                    return true;
            }
            return false;
        }
    }
}
