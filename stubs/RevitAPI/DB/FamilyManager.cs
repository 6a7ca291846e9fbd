// Stand-in for the host API's family editor (Autodesk.Revit.DB.FamilyManager, FamilyParameter, FamilyType):
// a family document is a model file with IsFamilyDocument="true" whose family parameters and types are
// elements of the classes FamilyParameter and FamilyType. A family parameter keeps its value for each type
// as a parameter named after the type, and the current type's id is the model attribute CurrentType:
//
// <Model IsFamilyDocument="true" CurrentType="2">
//   <Element Id="1" Class="Family" Name="Door">
//     <Parameter Name="OmniClass Number" BuiltIn="OMNICLASS_CODE" StorageType="String" Value=""/>
//   </Element>
//   <Element Id="2" Class="FamilyType" Name="900x2100"/>
//   <Element Id="3" Class="FamilyParameter" Name="Width" ParameterType="Length" Group="PG_GEOMETRY"
//            Instance="false" Formula="Height / 2">            (Formula, Guid and BuiltIn are optional;
//     <Parameter Name="900x2100" StorageType="Double" Value="900"/>     Guid marks a shared parameter)
//   </Element>
// </Model>
//
// The storage type of the values follows the parameter type: text types are String, Integer and YesNo are
// Integer, Material and FamilyType are ElementId, every other type is Double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyParameter : Element
    {
        protected FamilyParameter() { }

        /// <summary>Family parameters have internal definitions, shared ones too (IsShared tells them apart).</summary>
        public Definition Definition
        {
            get
            {
                string builtIn = GetAttribute("BuiltIn");
                return new InternalDefinition
                {
                    Name = Name,
                    ParameterType = ParameterTypeValue,
                    ParameterGroup = GroupValue,
                    BuiltInParameter = builtIn == null ? BuiltInParameter.INVALID : (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), builtIn)
                };
            }
        }

        public bool IsInstance { get { return GetAttribute("Instance") == "true"; } }
        public bool IsShared { get { return GetAttribute("Guid") != null; } }
        public Guid GUID { get { return IsShared ? new Guid(GetAttribute("Guid")) : Guid.Empty; } }
        public string Formula { get { return GetAttribute("Formula"); } }
        public StorageType StorageType { get { return FamilyManager.StorageFor(ParameterTypeValue); } }

        internal ParameterType ParameterTypeValue
        {
            get { string t = GetAttribute("ParameterType"); return t == null ? ParameterType.Text : (ParameterType)Enum.Parse(typeof(ParameterType), t); }
        }

        internal BuiltInParameterGroup GroupValue
        {
            get { string g = GetAttribute("Group"); return g == null ? BuiltInParameterGroup.INVALID : (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), g); }
        }

        /// <summary>The value held for a type, as a parameter named after the type (null when there is none).</summary>
        internal Parameter ValueFor(FamilyType type)
        {
            return ParameterList.FirstOrDefault(p => p.Definition.Name == type.Name);
        }
    }

    public class FamilyType : Element
    {
        protected FamilyType() { }

        public bool HasValue(FamilyParameter familyParameter)
        {
            Parameter p = familyParameter.ValueFor(this);
            return p != null && p.HasValue;
        }

        public string AsString(FamilyParameter familyParameter)
        {
            Parameter p = familyParameter.ValueFor(this);
            return p == null ? null : p.AsString();
        }

        public double? AsDouble(FamilyParameter familyParameter)
        {
            Parameter p = familyParameter.ValueFor(this);
            return p == null || !p.HasValue || p.StorageType != StorageType.Double ? (double?)null : p.AsDouble();
        }

        public int? AsInteger(FamilyParameter familyParameter)
        {
            Parameter p = familyParameter.ValueFor(this);
            return p == null || !p.HasValue || p.StorageType != StorageType.Integer ? (int?)null : p.AsInteger();
        }

        public string AsValueString(FamilyParameter familyParameter)
        {
            Parameter p = familyParameter.ValueFor(this);
            return p == null ? null : p.AsValueString();
        }
    }

    public class FamilyTypeSet : IEnumerable
    {
        private readonly List<FamilyType> _types;
        internal FamilyTypeSet(IEnumerable<FamilyType> types) { _types = types.ToList(); }
        public int Size { get { return _types.Count; } }
        public bool IsEmpty { get { return _types.Count == 0; } }
        public FamilyTypeSetIterator ForwardIterator() { return new FamilyTypeSetIterator(_types); }
        public IEnumerator GetEnumerator() { return _types.GetEnumerator(); }
    }

    public class FamilyTypeSetIterator
    {
        private readonly List<FamilyType> _types;
        private int _index = -1;
        internal FamilyTypeSetIterator(List<FamilyType> types) { _types = types; }
        public bool MoveNext() { return ++_index < _types.Count; }
        public object Current { get { return _index >= 0 && _index < _types.Count ? _types[_index] : null; } }
        public void Reset() { _index = -1; }
    }

    /// <summary>The family parameters and types of a family document; every edit needs an open transaction.</summary>
    public class FamilyManager
    {
        private readonly Document _document;

        internal FamilyManager(Document document) { _document = document; }

        public FamilyTypeSet Types { get { return new FamilyTypeSet(_document.Elements.Values.OfType<FamilyType>()); } }

        public FamilyParameterSet Parameters { get { return new FamilyParameterSet(GetParameters()); } }

        public IList<FamilyParameter> GetParameters() { return _document.Elements.Values.OfType<FamilyParameter>().ToList(); }

        public FamilyParameter get_Parameter(string name)
        {
            return _document.Elements.Values.OfType<FamilyParameter>().FirstOrDefault(p => p.Name == name);
        }

        public FamilyParameter get_Parameter(Definition definition)
        {
            return definition == null ? null : get_Parameter(definition.Name);
        }

        /// <summary>The type whose values SetValueString and Set write; null when the family has no types.</summary>
        public FamilyType CurrentType
        {
            get
            {
                string id;
                FamilyType current = _document.ModelAttributes.TryGetValue("CurrentType", out id)
                    ? _document.GetElement(new ElementId(int.Parse(id, CultureInfo.InvariantCulture))) as FamilyType : null;
                return current ?? _document.Elements.Values.OfType<FamilyType>().FirstOrDefault();
            }
            set
            {
                _document.CheckModifiable();
                if (value == null || value.Document != _document)
                    throw new Autodesk.Revit.Exceptions.ArgumentException("The type does not belong to this family.");
                _document.ModelAttributes["CurrentType"] = value.Id.IntegerValue.ToString(CultureInfo.InvariantCulture);
            }
        }

        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance)
        {
            CheckNewName(parameterName);
            return _document.AddElement<FamilyParameter>(new Dictionary<string, string>
            {
                { "Name", parameterName },
                { "ParameterType", parameterType.ToString() },
                { "Group", parameterGroup.ToString() },
                { "Instance", isInstance ? "true" : "false" },
            });
        }

        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            if (familyDefinition == null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("No definition was given.");
            if (GetParameters().Any(p => p.IsShared && p.GUID == familyDefinition.GUID))
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The shared parameter " + familyDefinition.Name + " is already in the family.");
            CheckNewName(familyDefinition.Name);
            return _document.AddElement<FamilyParameter>(new Dictionary<string, string>
            {
                { "Name", familyDefinition.Name },
                { "ParameterType", familyDefinition.ParameterType.ToString() },
                { "Group", parameterGroup.ToString() },
                { "Instance", isInstance ? "true" : "false" },
                { "Guid", familyDefinition.GUID.ToString() },
            });
        }

        /// <summary>Makes the family parameter the shared one, keeping its values.</summary>
        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            if (currentParameter == null || familyDefinition == null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("No parameter or definition was given.");
            if (GetParameters().Any(p => p != currentParameter && (p.Name == familyDefinition.Name || (p.IsShared && p.GUID == familyDefinition.GUID))))
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family already has a parameter " + familyDefinition.Name + ".");
            currentParameter.SetAttribute("Name", familyDefinition.Name);
            currentParameter.SetAttribute("ParameterType", familyDefinition.ParameterType.ToString());
            currentParameter.SetAttribute("Group", parameterGroup.ToString());
            currentParameter.SetAttribute("Instance", isInstance ? "true" : "false");
            currentParameter.SetAttribute("Guid", familyDefinition.GUID.ToString());
            return currentParameter;
        }

        public void RenameParameter(FamilyParameter familyParameter, string name)
        {
            if (familyParameter.IsShared)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A shared parameter cannot be renamed.");
            if (familyParameter.Name != name)
                CheckNewName(name);
            familyParameter.SetAttribute("Name", name);
        }

        public void MakeInstance(FamilyParameter familyParameter) { familyParameter.SetAttribute("Instance", "true"); }

        public void MakeType(FamilyParameter familyParameter) { familyParameter.SetAttribute("Instance", "false"); }

        /// <summary>Keeps the formula text (an empty one removes it); values are not worked out from it.</summary>
        public void SetFormula(FamilyParameter familyParameter, string formula)
        {
            // Any text is kept, even a formula that does not parse or names no parameter, whereas
            // the host rejects an invalid formula with an exception.
            familyParameter.SetAttribute("Formula", string.IsNullOrEmpty(formula) ? null : formula);
        }

        /// <summary>
        /// Sets the current type's value from text: numbers in invariant form, a Yes/No as 1/0 or Yes/No, an
        /// element id as the name of an element of the family.
        /// </summary>
        public void SetValueString(FamilyParameter familyParameter, string value)
        {
            FamilyType type = CheckedCurrentType();
            object raw;
            switch (familyParameter.StorageType)
            {
                case StorageType.Double:
                    double d;
                    // The number is stored exactly as written, with no unit conversion, whereas
                    // the host reads the text in the document's display units and stores internal
                    // units, so "900" for a length in millimetres would not be stored as 900
                    // there.
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        throw new Autodesk.Revit.Exceptions.ArgumentException("The value " + value + " is not a number.");
                    raw = d;
                    break;
                case StorageType.Integer:
                    int i;
                    if (value == "Yes") i = 1;
                    else if (value == "No") i = 0;
                    else if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                        throw new Autodesk.Revit.Exceptions.ArgumentException("The value " + value + " is not an integer.");
                    raw = i;
                    break;
                case StorageType.ElementId:
                    Element named = _document.Elements.Values.FirstOrDefault(e => !(e is FamilyParameter) && e.Name == value);
                    if (named == null)
                        throw new Autodesk.Revit.Exceptions.ArgumentException("No element is named " + value + ".");
                    raw = named.Id.IntegerValue;
                    break;
                default:
                    raw = value;
                    break;
            }
            SetValue(familyParameter, type, raw);
        }

        public void Set(FamilyParameter familyParameter, string value) { SetChecked(familyParameter, StorageType.String, value); }
        public void Set(FamilyParameter familyParameter, double value) { SetChecked(familyParameter, StorageType.Double, value); }
        public void Set(FamilyParameter familyParameter, int value) { SetChecked(familyParameter, StorageType.Integer, value); }
        public void Set(FamilyParameter familyParameter, ElementId value) { SetChecked(familyParameter, StorageType.ElementId, value.IntegerValue); }

        private void SetChecked(FamilyParameter familyParameter, StorageType storage, object raw)
        {
            if (familyParameter.StorageType != storage)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The parameter " + familyParameter.Name + " does not hold a " + storage + " value.");
            SetValue(familyParameter, CheckedCurrentType(), raw);
        }

        private FamilyType CheckedCurrentType()
        {
            FamilyType type = CurrentType;
            if (type == null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The family has no current type.");
            return type;
        }

        private void SetValue(FamilyParameter familyParameter, FamilyType type, object raw)
        {
            _document.CheckModifiable();
            Parameter p = familyParameter.ValueFor(type);
            if (p == null)
                _document.AddParameter(familyParameter, new InternalDefinition { Name = type.Name, ParameterType = familyParameter.ParameterTypeValue },
                    familyParameter.StorageType, raw, false);
            else
                p.RawValue = raw;
        }

        private void CheckNewName(string name)
        {
            _document.CheckModifiable();
            if (string.IsNullOrEmpty(name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The parameter name is empty.");
            if (get_Parameter(name) != null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The family already has a parameter named " + name + ".");
        }

        internal static StorageType StorageFor(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Text:
                case ParameterType.MultilineText:
                case ParameterType.URL:
                    return StorageType.String;
                case ParameterType.Integer:
                case ParameterType.YesNo:
                case ParameterType.NumberOfPoles:
                    return StorageType.Integer;
                case ParameterType.Material:
                case ParameterType.FamilyType:
                case ParameterType.Image:
                case ParameterType.LoadClassification:
                    return StorageType.ElementId;
                default:
                    return StorageType.Double;
            }
        }
    }

    public class FamilyParameterSet : IEnumerable<FamilyParameter>
    {
        private readonly List<FamilyParameter> _parameters;
        internal FamilyParameterSet(IEnumerable<FamilyParameter> parameters) { _parameters = parameters.ToList(); }
        public int Size { get { return _parameters.Count; } }
        public bool IsEmpty { get { return _parameters.Count == 0; } }
        public IEnumerator<FamilyParameter> GetEnumerator() { return _parameters.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
