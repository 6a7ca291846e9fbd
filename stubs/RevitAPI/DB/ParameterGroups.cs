// Stand-in for the host API's parameter groups (Autodesk.Revit.DB.BuiltInParameterGroup, LabelUtils): the group a
// parameter is listed under, read from the model file (Group="PG_IDENTITY_DATA"); labels are the enum names.
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_CONSTRAINTS = -5000000,
        PG_CONSTRUCTION,
        PG_DATA,
        PG_DIMENSIONS,
        PG_ELECTRICAL,
        PG_GENERAL,
        PG_GEOMETRY,
        PG_GRAPHICS,
        PG_IDENTITY_DATA,
        PG_IFC_EXPORT,
        PG_MATERIALS,
        PG_MECHANICAL,
        PG_PHASING,
        PG_PLUMBING,
        PG_STRUCTURAL,
        PG_TEXT,
        PG_VISIBILITY,
    }

    public static class LabelUtils
    {
        public static string GetLabelFor(BuiltInParameterGroup parameterGroup) { return parameterGroup.ToString(); }
        // family editor (Units.cs)
        public static string GetLabelFor(ParameterType parameterType) { return parameterType.ToString(); }
        public static string GetLabelFor(DisplayUnitType displayUnitType) { return displayUnitType.ToString(); }
    }
}
