// Stand-in for the host API's element, parameter and category (Autodesk.Revit.DB): an element is a set of
// named attributes and parameters read from the model file (see ModelFile.cs); edits need an open transaction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum ParameterType
    {
        Invalid, Text, Integer, Number, Length, Area, Volume, Angle, URL, Material, YesNo, FamilyType,
        // the rest of the pre-2022 parameter types the family editor lists
        Slope, Currency, MassDensity, Image, MultilineText,
        Force, LinearForce, AreaForce, Moment, LinearMoment, Stress, UnitWeight, Weight, Mass, MassPerUnitArea,
        DisplacementDeflection, Rotation, Period, StructuralFrequency, Pulsation, StructuralVelocity, Acceleration, Energy,
        ReinforcementVolume, ReinforcementLength, ReinforcementArea, ReinforcementAreaPerUnitLength, ReinforcementSpacing,
        ReinforcementCover, BarDiameter, CrackWidth, SectionDimension, SectionProperty, SectionArea, SectionModulus,
        MomentOfInertia, WarpingConstant, MassPerUnitLength, WeightPerUnitLength, SurfaceArea,
        HVACDensity, HVACFriction, HVACPower, HVACPowerDensity, HVACPressure, HVACTemperature, HVACTemperatureDifference,
        HVACVelocity, HVACAirflow, HVACDuctSize, HVACCrossSection, HVACHeatGain, HVACRoughness, HVACViscosity,
        HVACAirflowDensity, HVACCoolingLoad, HVACHeatingLoad, HVACCoolingLoadDividedByArea, HVACHeatingLoadDividedByArea,
        HVACCoolingLoadDividedByVolume, HVACHeatingLoadDividedByVolume, HVACAirflowDividedByVolume,
        HVACAirflowDividedByCoolingLoad, HVACAreaDividedByCoolingLoad, HVACAreaDividedByHeatingLoad, HVACSlope,
        HVACFactor, HVACDuctInsulationThickness, HVACDuctLiningThickness,
        ElectricalCurrent, ElectricalPotential, ElectricalFrequency, ElectricalIlluminance, ElectricalLuminance,
        ElectricalLuminousFlux, ElectricalLuminousIntensity, ElectricalEfficacy, ElectricalWattage, ColorTemperature,
        ElectricalPower, ElectricalApparentPower, ElectricalPowerDensity, ElectricalResistivity, WireSize,
        ElectricalTemperature, ElectricalTemperatureDifference, ElectricalCableTraySize, ElectricalConduitSize,
        ElectricalDemandFactor, NumberOfPoles, LoadClassification,
        PipingDensity, PipingFlow, PipingFriction, PipingPressure, PipingTemperature, PipingTemperatureDifference,
        PipingVelocity, PipingViscosity, PipeSize, PipingRoughness, PipingVolume, PipingSlope, PipeInsulationThickness,
        PipeDimension, PipingMass, PipeMassPerUnitLength, FixtureUnit,
        HVACEnergy, HVACCoefficientOfHeatTransfer, HVACThermalResistance, HVACThermalMass, HVACThermalConductivity,
        HVACSpecificHeat, HVACSpecificHeatOfVaporization, HVACPermeability,
    }

    public class Element
    {
        // Attributes of the element as written in the model file (all but Id and Class), e.g. Name, Category,
        // Type, Level, OwnerView, Host, Room, Point, Curve.
        internal Dictionary<string, string> Attributes = new Dictionary<string, string>();
        internal List<Parameter> ParameterList = new List<Parameter>();

        protected Element() { }

        public ElementId Id { get; internal set; }
        public Document Document { get; internal set; }
        public bool IsValidObject { get { return Document != null && Document.GetElement(Id) == this; } }

        // The built-in parameter that holds the element's name, where it has one (rooms, views ...).
        internal virtual BuiltInParameter NameParameter { get { return BuiltInParameter.INVALID; } }

        public virtual string Name
        {
            get { return GetText(NameParameter, "Name"); }
            set { SetText(NameParameter, "Name", value); }
        }

        public Category Category
        {
            get { return Document.Settings.Categories.FindByName(GetAttribute("Category")); }
        }

        public ElementId LevelId { get { return GetIdAttribute("Level"); } }
        public ElementId OwnerViewId { get { return GetIdAttribute("OwnerView"); } }
        public bool ViewSpecific { get { return OwnerViewId != ElementId.InvalidElementId; } }

        public ElementId GetTypeId() { return GetIdAttribute("Type"); }

        public void ChangeTypeId(ElementId typeId) { SetAttribute("Type", typeId.IntegerValue.ToString()); }

        public Location Location
        {
            get
            {
                if (GetAttribute("Point") != null) return new LocationPoint(this);
                if (GetAttribute("Curve") != null) return new LocationCurve(this);
                return null;
            }
        }

        public ParameterSet Parameters { get { return new ParameterSet(ParameterList); } }

        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            if (parameterId == BuiltInParameter.INVALID) return null;
            return ParameterList.FirstOrDefault(p => p.Definition is InternalDefinition
                && ((InternalDefinition)p.Definition).BuiltInParameter == parameterId);
        }

        public Parameter LookupParameter(string name)
        {
            return ParameterList.FirstOrDefault(p => p.Definition.Name == name);
        }

        public IList<Parameter> GetParameters(string name)
        {
            return ParameterList.Where(p => p.Definition.Name == name).ToList();
        }

        // ---- attribute access for the stand-in's classes ----

        internal string GetAttribute(string name)
        {
            string value;
            return Attributes.TryGetValue(name, out value) ? value : null;
        }

        internal void SetAttribute(string name, string value)
        {
            Document.CheckModifiable();
            if (value == null) Attributes.Remove(name);
            else Attributes[name] = value;
        }

        internal ElementId GetIdAttribute(string name)
        {
            string value = GetAttribute(name);
            return string.IsNullOrEmpty(value) ? ElementId.InvalidElementId : new ElementId(int.Parse(value, CultureInfo.InvariantCulture));
        }

        internal Element GetLinkedElement(string name)
        {
            return Document.GetElement(GetIdAttribute(name));
        }

        internal double GetDoubleAttribute(string name)
        {
            string value = GetAttribute(name);
            return value == null ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
        }

        // A value held by a built-in parameter when the element has it, else by the attribute.
        internal string GetText(BuiltInParameter parameterId, string attribute)
        {
            Parameter p = get_Parameter(parameterId);
            return p != null ? p.AsString() : GetAttribute(attribute);
        }

        internal void SetText(BuiltInParameter parameterId, string attribute, string value)
        {
            Parameter p = get_Parameter(parameterId);
            if (p != null) p.Set(value);
            else SetAttribute(attribute, value);
        }

        // ---- snapshot for transactions ----

        internal object CaptureState()
        {
            return new object[] {
                new Dictionary<string, string>(Attributes),
                ParameterList.Select(p => new object[] { p, p.RawValue }).ToList() };
        }

        internal void RestoreState(object state)
        {
            object[] s = (object[])state;
            Attributes = new Dictionary<string, string>((Dictionary<string, string>)s[0]);
            ParameterList = new List<Parameter>();
            foreach (object[] pv in (List<object[]>)s[1])
            {
                Parameter p = (Parameter)pv[0];
                p.RawValue = pv[1];
                ParameterList.Add(p);
            }
        }

        /// <summary>
        /// The BoundingBox attribute "minX,minY,minZ;maxX,maxY,maxZ", else the extent of a room's, space's or
        /// area's boundary; null when the element has neither. The view is not used.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            string box = GetAttribute("BoundingBox");
            if (box != null)
                return new BoundingBoxXYZ { Min = XYZ.Parse(box.Split(';')[0]), Max = XYZ.Parse(box.Split(';')[1]) };
            SpatialElement spatial = this as SpatialElement;
            if (spatial == null || spatial.Boundary.Count == 0) return null;
            List<XYZ> points = spatial.Boundary.SelectMany(b => new[] { b.GetCurve().GetEndPoint(0), b.GetCurve().GetEndPoint(1) }).ToList();
            return new BoundingBoxXYZ {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)) };
        }

        /// <summary>The type's layer materials, then the Material parameters' values (see CompoundStructure.cs).</summary>
        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials)
        {
            // The returnPaintMaterials argument is ignored: this stub never collects painted
            // materials, unlike Revit, where passing true returns only the materials applied with
            // the Paint tool.
            List<ElementId> ids = new List<ElementId>();
            Element type = Document.GetElement(GetTypeId());
            HostObjAttributes host = type as HostObjAttributes;
            CompoundStructure structure = host == null ? null : host.GetCompoundStructure();
            if (structure != null)
                ids.AddRange(structure.GetLayers().Select(l => l.MaterialId));
            foreach (Element e in new[] { this, type }.Where(e => e != null))
                ids.AddRange(e.ParameterList.Where(p => p.Definition.ParameterType == ParameterType.Material && p.HasValue).Select(p => p.AsElementId()));
            return ids.Where(id => Document.GetElement(id) is Material).GroupBy(id => id.IntegerValue).Select(g => g.First()).ToList();
        }
    }

    public class ElementType : Element
    {
        public string FamilyName { get { return GetAttribute("FamilyName"); } }
    }

    public abstract class Definition
    {
        public string Name { get; internal set; }
        public ParameterType ParameterType { get; internal set; }
        // Family editor (FamilyManager.cs, Units.cs)
        public UnitType UnitType { get { return Units.UnitTypeOf(ParameterType); } }
        public BuiltInParameterGroup ParameterGroup { get; internal set; } = BuiltInParameterGroup.INVALID;
    }

    public class InternalDefinition : Definition
    {
        public BuiltInParameter BuiltInParameter { get; internal set; }
    }

    public class Parameter
    {
        internal Parameter(Element element, Definition definition, StorageType storageType, object value, bool readOnly)
        {
            Element = element;
            Definition = definition;
            StorageType = storageType;
            RawValue = value;
            IsReadOnly = readOnly;
        }

        // string, double, int, or int for an element id; null when the parameter has no value.
        internal object RawValue;

        public Element Element { get; private set; }
        public Definition Definition { get; private set; }
        public StorageType StorageType { get; private set; }
        public bool IsReadOnly { get; private set; }
        public bool HasValue { get { return RawValue != null; } }
        public bool IsShared { get { return Definition is ExternalDefinition; } }

        public ElementId Id
        {
            get
            {
                // Only built-in parameters get an id here; shared and project parameters get
                // InvalidElementId, whereas Revit gives them the id of their parameter element.
                InternalDefinition d = Definition as InternalDefinition;
                return d != null && d.BuiltInParameter != BuiltInParameter.INVALID ? new ElementId(d.BuiltInParameter) : ElementId.InvalidElementId;
            }
        }

        public string AsString() { return StorageType == StorageType.String ? (string)RawValue : null; }
        public double AsDouble() { return StorageType == StorageType.Double && RawValue != null ? (double)RawValue : 0; }
        public int AsInteger() { return StorageType == StorageType.Integer && RawValue != null ? (int)RawValue : 0; }

        public ElementId AsElementId()
        {
            return StorageType == StorageType.ElementId && RawValue != null ? new ElementId((int)RawValue) : ElementId.InvalidElementId;
        }

        /// <summary>The value as text: numbers in invariant form, element ids as the element's name.</summary>
        public string AsValueString()
        {
            // Unlike Revit, which formats a double in the document's display units with its unit
            // symbol, this stub gives the stored internal value with no unit conversion.
            if (RawValue == null) return null;
            switch (StorageType)
            {
                case StorageType.Double: return ((double)RawValue).ToString(CultureInfo.InvariantCulture);
                case StorageType.Integer: return ((int)RawValue).ToString(CultureInfo.InvariantCulture);
                case StorageType.ElementId:
                    Element e = Element.Document.GetElement(new ElementId((int)RawValue));
                    return e == null ? null : e.Name;
                default: return (string)RawValue;
            }
        }

        public bool Set(string value) { return SetRaw(StorageType.String, value); }
        public bool Set(double value) { return SetRaw(StorageType.Double, value); }
        public bool Set(int value) { return SetRaw(StorageType.Integer, value); }
        public bool Set(ElementId value) { return SetRaw(StorageType.ElementId, value.IntegerValue); }

        /// <summary>
        /// Text is read as a plain invariant number with no unit conversion, unlike Revit, which
        /// reads it in the document's display units.
        /// </summary>
        public bool SetValueString(string valueString)
        {
            double d;
            int i;
            if (StorageType == StorageType.Double && double.TryParse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return Set(d);
            if (StorageType == StorageType.Integer && int.TryParse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                return Set(i);
            if (StorageType == StorageType.String)
                return Set(valueString);
            return false;
        }

        private bool SetRaw(StorageType type, object value)
        {
            if (type != StorageType) return false;
            if (IsReadOnly) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter " + Definition.Name + " is read-only.");
            Element.Document.CheckModifiable();
            RawValue = value;
            return true;
        }
    }

    public class ParameterSet : IEnumerable<Parameter>
    {
        private readonly List<Parameter> _parameters;
        internal ParameterSet(IEnumerable<Parameter> parameters) { _parameters = new List<Parameter>(parameters); }
        public int Size { get { return _parameters.Count; } }
        public bool IsEmpty { get { return _parameters.Count == 0; } }
        public ParameterSetIterator ForwardIterator() { return new ParameterSetIterator(_parameters.GetEnumerator()); }
        public IEnumerator<Parameter> GetEnumerator() { return _parameters.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ParameterSetIterator
    {
        private IEnumerator<Parameter> _e;
        internal ParameterSetIterator(IEnumerator<Parameter> e) { _e = e; }
        public bool MoveNext() { return _e.MoveNext(); }
        public object Current { get { return _e.Current; } }
        public void Reset() { _e.Reset(); }
    }

    public class Category
    {
        internal Category(string name, ElementId id) { Name = name; Id = id; }
        public string Name { get; private set; }
        public ElementId Id { get; private set; }
        /// <summary>
        /// Always true in this stub, unlike Revit, where only some categories allow bound
        /// parameters.
        /// </summary>
        public bool AllowsBoundParameters { get { return true; } }
    }
}
