/*
 * Groups Revit ParameterType values into disciplines and maps between the two in both directions.
 * Six static lists hold the types for each discipline. A set of display names is resolved once,
 * when the type is initialized, through StringResolver.Lookup. GetDisciplines returns six of those
 * names, GetParameterTypeDiscipline finds the list that holds a type, and GetParameterTypes
 * returns the list for a name. Both lookups compare against the same cached strings, so names from
 * GetDisciplines map back to their lists.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FamilyProcessor.Utils
{
    public class ParameterUtils
    {
        /// <summary>
        /// Holds the types offered under every discipline; FamilyType sits here, and DataGridUtils
        /// shows it as "Family Type" instead of a Revit label.
        /// </summary>
        private static List<ParameterType> anyDisciplineParameters = new List<ParameterType>()
        {
            ParameterType.Text, ParameterType.Integer, ParameterType.Number, ParameterType.Length,
            ParameterType.Area, ParameterType.Volume, ParameterType.Angle, ParameterType.Slope,
            ParameterType.Currency, ParameterType.MassDensity, ParameterType.URL, ParameterType.Material,
            ParameterType.Image, ParameterType.YesNo, ParameterType.MultilineText, ParameterType.FamilyType
        };

        /// <summary>
        /// Holds the structural types, such as forces, moments, reinforcement sizes and section
        /// properties.
        /// </summary>
        private static List<ParameterType> structureParameters = new List<ParameterType>()
        {
            ParameterType.Force, ParameterType.LinearForce, ParameterType.AreaForce,
            ParameterType.Moment, ParameterType.LinearMoment, ParameterType.Stress,
            ParameterType.UnitWeight, ParameterType.Weight, ParameterType.Mass,
            ParameterType.MassPerUnitArea, ParameterType.DisplacementDeflection, ParameterType.Rotation,
            ParameterType.Period, ParameterType.StructuralFrequency, ParameterType.Pulsation,
            ParameterType.StructuralVelocity, ParameterType.Acceleration, ParameterType.Energy,
            ParameterType.ReinforcementVolume, ParameterType.ReinforcementLength, ParameterType.ReinforcementArea,
            ParameterType.ReinforcementAreaPerUnitLength, ParameterType.ReinforcementSpacing, ParameterType.ReinforcementCover,
            ParameterType.BarDiameter, ParameterType.CrackWidth, ParameterType.SectionDimension,
            ParameterType.SectionProperty, ParameterType.SectionArea, ParameterType.SectionModulus,
            ParameterType.MomentOfInertia, ParameterType.WarpingConstant, ParameterType.MassPerUnitLength,
            ParameterType.WeightPerUnitLength, ParameterType.SurfaceArea
        };

        /// <summary>
        /// Holds the HVAC types; energy-related HVAC members such as HVACEnergy and the thermal
        /// properties are kept apart in mepEnergyParameter.
        /// </summary>
        private static List<ParameterType> mepHVACParameter = new List<ParameterType>()
        {
            ParameterType.HVACDensity, ParameterType.HVACFriction, ParameterType.HVACPower,
            ParameterType.HVACPowerDensity, ParameterType.HVACPressure, ParameterType.HVACTemperature,
            ParameterType.HVACTemperatureDifference, ParameterType.HVACVelocity, ParameterType.HVACAirflow,
            ParameterType.HVACDuctSize, ParameterType.HVACCrossSection, ParameterType.HVACHeatGain,
            ParameterType.HVACRoughness, ParameterType.HVACViscosity, ParameterType.HVACAirflowDensity,
            ParameterType.HVACCoolingLoad, ParameterType.HVACHeatingLoad, ParameterType.HVACCoolingLoadDividedByArea,
            ParameterType.HVACHeatingLoadDividedByArea, ParameterType.HVACCoolingLoadDividedByVolume, ParameterType.HVACHeatingLoadDividedByVolume,
            ParameterType.HVACAirflowDividedByVolume, ParameterType.HVACAirflowDividedByCoolingLoad, ParameterType.HVACAreaDividedByCoolingLoad,
            ParameterType.HVACAreaDividedByHeatingLoad, ParameterType.HVACSlope, ParameterType.HVACFactor,
            ParameterType.HVACDuctInsulationThickness, ParameterType.HVACDuctLiningThickness
        };

        /// <summary>
        /// LoadClassification sits here under electrical, while FamilyType sits in the
        /// any-discipline list.
        /// </summary>
        private static List<ParameterType> mepElectricalParameter = new List<ParameterType>()
        {
            ParameterType.ElectricalCurrent, ParameterType.ElectricalPotential, ParameterType.ElectricalFrequency, ParameterType.ElectricalIlluminance,
            ParameterType.ElectricalLuminance, ParameterType.ElectricalLuminousFlux, ParameterType.ElectricalLuminousIntensity, ParameterType.ElectricalEfficacy,
            ParameterType.ElectricalWattage, ParameterType.ColorTemperature, ParameterType.ElectricalPower, ParameterType.ElectricalApparentPower,
            ParameterType.ElectricalPowerDensity, ParameterType.ElectricalResistivity, ParameterType.WireSize, ParameterType.ElectricalTemperature,
            ParameterType.ElectricalTemperatureDifference, ParameterType.ElectricalCableTraySize, ParameterType.ElectricalConduitSize, ParameterType.ElectricalDemandFactor,
            ParameterType.NumberOfPoles, ParameterType.LoadClassification
        };

        /// <summary>
        /// Holds the piping types, including FixtureUnit.
        /// </summary>
        private static List<ParameterType> mepPipingParameter = new List<ParameterType>()
        {
            ParameterType.PipingDensity, ParameterType.PipingFlow, ParameterType.PipingFriction,
            ParameterType.PipingPressure, ParameterType.PipingTemperature, ParameterType.PipingTemperatureDifference,
            ParameterType.PipingVelocity, ParameterType.PipingViscosity, ParameterType.PipeSize,
            ParameterType.PipingRoughness, ParameterType.PipingVolume, ParameterType.PipingSlope,
            ParameterType.PipeInsulationThickness, ParameterType.PipeDimension, ParameterType.PipingMass,
            ParameterType.PipeMassPerUnitLength, ParameterType.FixtureUnit
        };

        /// <summary>
        /// Holds the energy and thermal types, which use HVAC-prefixed enum members but form their
        /// own discipline.
        /// </summary>
        private static List<ParameterType> mepEnergyParameter = new List<ParameterType>()
        {
            ParameterType.HVACEnergy, ParameterType.HVACCoefficientOfHeatTransfer,
            ParameterType.HVACThermalResistance, ParameterType.HVACThermalMass,
            ParameterType.HVACThermalConductivity, ParameterType.HVACSpecificHeat,
            ParameterType.HVACSpecificHeatOfVaporization, ParameterType.HVACPermeability
        };

        /// <summary>
        /// Display names are fetched once at type initialization. GetParameterTypes compares
        /// incoming names to these cached values, so callers should pass strings obtained from
        /// GetDisciplines or GetParameterTypeDiscipline.
        /// </summary>
        private static readonly string ANY = StringResolver.Lookup(1963583979);
        private static readonly string STRUCTURE = StringResolver.Lookup(1963574242);
        private static readonly string MEP_HVAC = StringResolver.Lookup(1963574161);
        private static readonly string MEP_ELECTRICAL = StringResolver.Lookup(1963574174);
        private static readonly string MEP_PIPING = StringResolver.Lookup(1963574157);
        private static readonly string MEP_ENERGY = StringResolver.Lookup(1963574200);
        /// <summary>
        /// GetParameterTypeDiscipline returns COMMON for types found in no list, but COMMON is not
        /// among the names from GetDisciplines and GetParameterTypes does not check for it.
        /// </summary>
        private static readonly string COMMON = StringResolver.Lookup(1963574187);

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely; COMMON is left out.
        /// </summary>
        public static List<string> GetDisciplines()
        {
            return new List<string> { ANY, STRUCTURE, MEP_HVAC, MEP_ELECTRICAL, MEP_PIPING, MEP_ENERGY };
        }

        /// <summary>
        /// Checks the lists in a fixed order with a linear Contains each, and the first list that
        /// holds the type decides the result; a type in no list, for example ParameterType.Invalid,
        /// yields COMMON.
        /// </summary>
        public static string GetParameterTypeDiscipline(ParameterType parameterType)
        {
            if (anyDisciplineParameters.Contains(parameterType)) return ANY;
            if (structureParameters.Contains(parameterType)) return STRUCTURE;
            if (mepHVACParameter.Contains(parameterType)) return MEP_HVAC;
            if (mepElectricalParameter.Contains(parameterType)) return MEP_ELECTRICAL;
            if (mepPipingParameter.Contains(parameterType)) return MEP_PIPING;
            if (mepEnergyParameter.Contains(parameterType)) return MEP_ENERGY;
            return COMMON;
        }

        /// <summary>
        /// Returns the static list itself rather than a copy, so adding to or removing from the
        /// result changes what later calls and GetParameterTypeDiscipline see.
        /// </summary>
        public static List<ParameterType> GetParameterTypes(string discipline)
        {
            if (discipline == ANY) return anyDisciplineParameters;
            if (discipline == STRUCTURE) return structureParameters;
            if (discipline == MEP_HVAC) return mepHVACParameter;
            if (discipline == MEP_ELECTRICAL) return mepElectricalParameter;
            if (discipline == MEP_PIPING) return mepPipingParameter;
            if (discipline == MEP_ENERGY) return mepEnergyParameter;
            // Any other name, including null, gets a new empty list.
            return new List<ParameterType>();
        }
    }
}
