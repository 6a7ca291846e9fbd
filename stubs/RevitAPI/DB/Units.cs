// Stand-in for the host API's units and labels (Autodesk.Revit.DB.UnitType, DisplayUnitType, Units,
// FormatOptions). A document's display units come from the model attribute DisplayUnits, a
// space-separated list of UnitType:DisplayUnitType pairs (DisplayUnits="UT_Length:DUT_MILLIMETERS"); a unit
// type the model does not list is shown in DUT_UNDEFINED. Labels (LabelUtils in ParameterGroups.cs) are the enum names.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum UnitType
    {
        UT_Undefined = -2,
        UT_Custom = -1,
        UT_Length = 0,
        UT_Area,
        UT_Volume,
        UT_Angle,
        UT_Number,
        UT_Slope,
        UT_Currency,
        UT_MassDensity,
        UT_Force,
        UT_Mass,
    }

    public enum DisplayUnitType
    {
        DUT_UNDEFINED = -2,
        DUT_CUSTOM = -1,
        DUT_METERS = 0,
        DUT_CENTIMETERS,
        DUT_MILLIMETERS,
        DUT_DECIMAL_FEET,
        DUT_FEET_FRACTIONAL_INCHES,
        DUT_DECIMAL_INCHES,
        DUT_SQUARE_METERS,
        DUT_SQUARE_FEET,
        DUT_CUBIC_METERS,
        DUT_CUBIC_FEET,
        DUT_DECIMAL_DEGREES,
        DUT_GENERAL,
        DUT_FIXED,
        DUT_PERCENTAGE,
        DUT_SLOPE_DEGREES,
        DUT_CURRENCY,
        DUT_KILOGRAMS_PER_CUBIC_METER,
        DUT_KILONEWTONS,
        DUT_KILOGRAMS_MASS,
    }

    public class FormatOptions
    {
        public FormatOptions(DisplayUnitType displayUnits) { DisplayUnits = displayUnits; }
        public DisplayUnitType DisplayUnits { get; set; }
    }

    public class Units
    {
        private readonly Dictionary<UnitType, DisplayUnitType> _units = new Dictionary<UnitType, DisplayUnitType>();

        internal Units(string displayUnits)
        {
            foreach (string pair in (displayUnits ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = pair.Split(':');
                _units[(UnitType)Enum.Parse(typeof(UnitType), p[0])] = (DisplayUnitType)Enum.Parse(typeof(DisplayUnitType), p[1]);
            }
        }

        public FormatOptions GetFormatOptions(UnitType unitType)
        {
            DisplayUnitType unit;
            return new FormatOptions(_units.TryGetValue(unitType, out unit) ? unit : DisplayUnitType.DUT_UNDEFINED);
        }

        /// <summary>The unit type in which values of a parameter type are measured.</summary>
        internal static UnitType UnitTypeOf(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Length: return UnitType.UT_Length;
                case ParameterType.Area: return UnitType.UT_Area;
                case ParameterType.Volume: return UnitType.UT_Volume;
                case ParameterType.Angle: return UnitType.UT_Angle;
                case ParameterType.Number: return UnitType.UT_Number;
                case ParameterType.Slope: return UnitType.UT_Slope;
                case ParameterType.Currency: return UnitType.UT_Currency;
                case ParameterType.MassDensity: return UnitType.UT_MassDensity;
                case ParameterType.Force: return UnitType.UT_Force;
                case ParameterType.Mass: return UnitType.UT_Mass;
                default: return UnitType.UT_Undefined;
            }
        }
    }
}
