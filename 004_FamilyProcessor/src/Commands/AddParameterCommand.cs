/*
 * Describes a family parameter to add to a Revit family document and adds it in Execute. The
 * constructors fill the same settings from a bare name and type, from a parameter already in a
 * document, or from a definition in a shared parameter file. Whether an ExternalDefinition is held
 * decides if Execute adds a shared or a plain parameter. After adding, Execute sets the formula,
 * writes Value to every family type, then applies per-type strings from
 * SetParametersValueForm.TypeValuesDictionary, so a per-type entry wins over Value for its type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;
using FamilyProcessor.Services;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class AddParameterCommand : IAddCommand
    {
        #region Variables
        /// <summary>
        /// When set, Execute adds this shared definition; when null it creates a plain parameter
        /// from ParameterName and ParameterType. XmlSerializer saves only public members, so this
        /// field isn't kept that way, and SetSharedParameter can supply it again.
        /// </summary>
        private ExternalDefinition _sharedParameter;
        #endregion

        #region Constructors

        private AddParameterCommand() { }

        /// <summary>
        /// Builds a plain type parameter with no value or formula, in group PG_IFC_EXPORT and with
        /// no definition.
        /// </summary>
        public AddParameterCommand(string parameterName, ParameterType parameterType)
        {
            ParameterName = parameterName;
            ParameterType = parameterType;
            Instance = false;
            Value = string.Empty;
            Formula = string.Empty;
            Group = BuiltInParameterGroup.PG_IFC_EXPORT;
            _sharedParameter = null;
            Definition = null;
        }

        /// <summary>
        /// Copies type, instance flag, formula, group, unit type and definition from the document's
        /// parameter of this name, but holds no shared definition, so Execute adds a plain
        /// parameter. The name must exist, since fp is used without a null check.
        /// </summary>
        public AddParameterCommand(string parameterName, Document document)
        {
            FamilyParameter fp = document.FamilyManager.get_Parameter(parameterName);
            ParameterName = parameterName;
            ParameterType = fp.Definition.ParameterType;
            Instance = fp.IsInstance;
            Value = string.Empty;
            Formula = fp.Formula;
            Group = fp.Definition.ParameterGroup;
            _sharedParameter = null;
            UnitType = fp.Definition.UnitType;
            Definition = fp.Definition;
        }

        /// <summary>
        /// Takes its settings from the definition the service finds for this name. The as cast
        /// yields null when that definition isn't an ExternalDefinition, and Execute then takes the
        /// plain path.
        /// </summary>
        public AddParameterCommand(string parameterName, SharedParametersService sharedParameterService)
        {
            var def = sharedParameterService.GetSharedParameter(parameterName);
            ParameterName = parameterName;
            ParameterType = def.ParameterType;
            Instance = false;
            Value = string.Empty;
            Formula = string.Empty;
            Group = def.ParameterGroup;
            UnitType = def.UnitType;
            _sharedParameter = def as ExternalDefinition; 
            Definition = def;
            SharedParameterFileName = sharedParameterService.GetFilename();
        }

        #endregion

        #region Public Properties

        [Browsable(false)]
        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        public string ParameterName { get; set; }

        public ParameterType ParameterType { get; set; }

        public bool Instance { get; set; }

        public string Value { get; set; }

        public string Formula { get; set; }

        public BuiltInParameterGroup Group { get; set; }

        [Browsable(false)]
        public string SharedParameterFileName { get; set; }

        [Browsable(false)]
        public UnitType UnitType { get; set; }

        [XmlIgnore]
        [Browsable(false)]
        public Definition Definition { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// An empty Formula or Value skips its step, while the per-type step runs whenever Revit
        /// returned a parameter. Each step moves CurrentType, leaving it on the last type visited.
        /// </summary>
        public void Execute(Document document)
        {
            FamilyParameter family_Parameter = null;

            if (_sharedParameter != null)
            {
                family_Parameter = document.FamilyManager.AddParameter(_sharedParameter, Group, Instance);
            }
            else
            {
                family_Parameter = document.FamilyManager.AddParameter(ParameterName, Group, ParameterType, Instance);
            }

            if (family_Parameter != null)
            {
                if (!string.IsNullOrEmpty(Formula))
                {
                    SetFormula(family_Parameter, Formula, document);
                }

                if (!string.IsNullOrEmpty(Value))
                {
                    SetValue(family_Parameter, Value, document);
                }

                SetTypeParameterValues(document, family_Parameter);
            }
        }

        /// <summary>
        /// Builds a key from the trimmed title, each type's name and ParameterName, and writes the
        /// matching stored string to that type. Example: document Door.rfa with types A and B and
        /// one stored key (Door, B, Width) gives B that string, while A keeps its earlier value.
        /// </summary>
        private void SetTypeParameterValues(Document document, FamilyParameter parameter)
        {
            // Only a trailing ".rfa" suffix is removed, as the form does when it stores the keys.
            string title = SetParametersValueForm.TrimFamilyExtension(document.Title);
            FamilyTypeSetIterator familyTypeIterator = document.FamilyManager.Types.ForwardIterator();
            familyTypeIterator.Reset();
            while (familyTypeIterator.MoveNext())
            {
                FamilyType cType = familyTypeIterator.Current as FamilyType;
                Tuple<string, string, string> key = Tuple.Create<string, string, string>(title, cType.Name, ParameterName);

                if (SetParametersValueForm.TypeValuesDictionary.ContainsKey(key))
                {
                    // SetValueString writes to the current type, so the type must be made current
                    // first.
                    document.FamilyManager.CurrentType = cType;
                    SetParameterValueFromString(parameter, SetParametersValueForm.TypeValuesDictionary[key], document);
                }
            }
        }

        private void SetParameterValueFromString(FamilyParameter parameter, string valueString, Document document)
        {
            document.FamilyManager.SetValueString(parameter, valueString);
        }

        /// <summary>
        /// Writes the same string to every family type in turn, switching CurrentType before each
        /// write because values are stored per type.
        /// </summary>
        private void SetValue(FamilyParameter parameter, string value, Document document)
        {
            FamilyTypeSetIterator familyTypeIterator = document.FamilyManager.Types.ForwardIterator();
            familyTypeIterator.Reset();
            while (familyTypeIterator.MoveNext())
            {
                FamilyType cType = familyTypeIterator.Current as FamilyType;
                document.FamilyManager.CurrentType = cType;
                document.FamilyManager.SetValueString(parameter, value);
            }
        }

        /// <summary>
        /// Applies the formula with each family type made current in turn.
        /// </summary>
        private void SetFormula(FamilyParameter parameter, string formula, Document document)
        {
            FamilyTypeSetIterator familyTypeIterator = document.FamilyManager.Types.ForwardIterator();
            familyTypeIterator.Reset();
            while (familyTypeIterator.MoveNext())
            {
                FamilyType cType = familyTypeIterator.Current as FamilyType;
                document.FamilyManager.CurrentType = cType;
                document.FamilyManager.SetFormula(parameter, formula);
            }
        }

        public string GetDescription()
        {
            return StringResolver.Lookup(1963587922) + ParameterName;
        }

        public string GetParameterName()
        {
            return ParameterName;
        }

        /// <summary>
        /// True only while a shared definition is held, which is also what makes Execute add a
        /// shared parameter.
        /// </summary>
        public bool IsSharedParameter()
        {
            return _sharedParameter != null;
        }

        public ExternalDefinition GetSharedParameter()
        {
            return _sharedParameter;
        }

        public void SetSharedParameter(ExternalDefinition eDef)
        {
            _sharedParameter = eDef;
        }

        #endregion
    }
}
