using System;
using System.Xml.Serialization;
using RevitUtils;

namespace MatchInstanceParameters
{
    [Serializable()]
    public class MIPParameter 
    {
        private bool _update;

        public MIPParameter()
        {
            // Parameters start out read-only. This keeps Update false until ReadOnly is cleared.
            ReadOnly = true;
            ParameterName = string.Empty;
            ParameterName = string.Empty;
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Setting Update on a read-only parameter always stores false. ReadOnly must therefore be
        /// set before Update, including during XML deserialization, where the order in which
        /// properties are read matters.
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

        [XmlIgnore]
        public Parameter BaseParameter { get; set; }

        public string CategoryName { get; set; }

        public string ParameterName { get; set; }

        public string ParameterValue { get; set; }

        public string CurrentParameterValue { get; set; }

        public string ParamStorageType { get; set; }

        public string ParameterType { get; set; }

        /// <summary>
        /// A public field, so the XmlSerializer writes it along with the properties.
        /// </summary>
        public int Id;
    }

}
