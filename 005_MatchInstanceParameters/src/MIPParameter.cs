/*
 * Holds one element parameter as the window shows and edits it: its group, name, type, value text,
 * the value read from the document and whether it should be copied. A new instance is read-only by
 * default, and the Update setter refuses true while ReadOnly is set. Integer values of the
 * enumerated parameters are stored as display names so that the writer can convert them back.
 */
using System;
using System.Xml.Serialization;
using RevitUtils;

namespace MatchInstanceParameters
{
    [Serializable()]
    public class MIPParameter 
    {
        private bool _update;

        /// <summary>
        /// Because the Update setter checks ReadOnly, ReadOnly has to be set before Update;
        /// otherwise Update stays false.
        /// </summary>
        public MIPParameter()
        {
            ReadOnly = true;
            ParameterName = string.Empty;
            ParameterName = string.Empty;
        }

        /// <summary>
        /// Reads a parameter of the picked element. The value is kept as the text the window shows
        /// and the writer reads back: the element's name for ElementId values (its id in Id),
        /// "True"/"False" for Yes/No values, and the MIPUtils name for the enumerated ones.
        /// </summary>
        public MIPParameter(Application application, Parameter parameter) : this()
        {
            BaseParameter = parameter;
            ReadOnly = parameter.IsReadOnly;
            CategoryName = parameter.Definition.ParameterGroup;
            ParameterName = parameter.Definition.Name;
            ParameterType = parameter.Definition.ParameterType;
            ParamStorageType = parameter.StorageType.ToString();

            // The order of checks matters: a Yes/No parameter stored as an integer reaches the
            // Yes/No branch before the general Integer branch, so a stored 1 becomes "True" and
            // not the result of GetNameFromId.
            if (parameter.StorageType == StorageType.ElementId)
            {
                Id = parameter.AsElementId().Value;
                Element element = application.ActiveDocument.get_Element(parameter.AsElementId());
                // If the referenced element is not found, the value text is empty, while Id still
                // keeps the raw id.
                ParameterValue = element != null ? element.Name : string.Empty;
            }
            else if (parameter.StorageType == StorageType.String)
            {
                ParameterValue = parameter.AsString();
            }
            else if (ParameterType == "YesNo")
            {
                ParameterValue = (parameter.AsInteger() == 1).ToString();
            }
            else if (parameter.StorageType == StorageType.Integer)
            {
                ParameterValue = GetNameFromId(ParameterName, parameter.AsInteger());
            }
            else
            {
                ParameterValue = parameter.AsValueString();
            }
            // Keeps the value as read from the document; ParameterValue is the copy that the
            // processor may overwrite later.
            CurrentParameterValue = ParameterValue;
        }

        // The enumerated parameters that InstanceParameterProcessor writes back through MIPUtils.
        private static string GetNameFromId(string parameterName, int id)
        {
            switch (parameterName)
            {
                case "Structural Framing Type": return MIPUtils.GetStructuralNameFromId(id);
                case "Stick Symbol for Truss Family": return MIPUtils.GetStickSymbolNameFromId(id);
                case "Location Line": return MIPUtils.GetLocationLineNameFromId(id);
                case "Analytical Horizontal Alignment for Column": return MIPUtils.GetHorizontalJustificationNameFromId(id);
                case "Analytical Vertical Alignment for Column": return MIPUtils.GetVeritcalJustificationNameFromId(id);
                case "Analyze As": return MIPUtils.GetAnalyzeAsNameFromId(id);
                case "I Release at Beginning":
                case "J Release at End":
                case "Start Release for Rigid Link/Release":
                case "End Release": return MIPUtils.GetReleaseNameFromId(id);
                case "Rigid Link Added": return MIPUtils.GetRigidLinknameFromId(id);
                case "Lateral Justification (From Center Line)": return MIPUtils.GetLaterJustificationNameFromId(id);
                case "Z Direction Justification": return MIPUtils.GetZDirectionJustificationNameFromId(id);
                case "Web Family Layout Rule": return MIPUtils.GetBearingChordNameFromId(id);
                case "Web Family Vertical Justification": return MIPUtils.GetBearingVerticalJustificationNameFromId(id);
                // For any other integer parameter the number itself is the text, for example 3
                // becomes "3", which the writer's Integer branch turns back into 3.
                default: return id.ToString();
            }
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Setting Update to true on a read-only parameter stores false.
        /// </summary>
        public bool Update
        {
            get { return _update; }
            set
            {
                if (ReadOnly)
                {
                    _update = false;
                }
                else
                {
                    _update = value;
                }
            }
        }

        /// <summary>
        /// The live parameter object is left out of the saved XML, so instances loaded from disk
        /// have it null.
        /// </summary>
        [XmlIgnore]
        public Parameter BaseParameter { get; set; }

        public string CategoryName { get; set; }

        public string ParameterName { get; set; }

        public string ParameterValue { get; set; }

        public string CurrentParameterValue { get; set; }

        public string ParamStorageType { get; set; }

        public string ParameterType { get; set; }

        /// <summary>
        /// XmlSerializer writes public fields as well as properties, so Id is kept in the saved
        /// file.
        /// </summary>
        public int Id;
    }

}
