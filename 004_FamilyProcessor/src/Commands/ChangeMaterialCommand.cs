/*
 * Captures a material's name, colour and transparency from a family document as editable strings,
 * and in Execute looks the material up by name again and writes back a new name, transparency and
 * colour. The live Material object isn't saved to XML, so Execute depends on MaterialName alone.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class ChangeMaterialCommand : ICommand
    {
        #region Constructors

        private ChangeMaterialCommand() { }

        /// <summary>
        /// Picks the first material whose name matches exactly; when none does, the colour and
        /// transparency strings come from resolved defaults instead of the material.
        /// </summary>
        public ChangeMaterialCommand(string materialName, Document document)
        {
            var _materialName = materialName;
            var materialCollector = new FilteredElementCollector(document);
            materialCollector.WherePasses(new ElementClassFilter(typeof(Material)));
            var materials = materialCollector.ToElements();
            Material = (Material)materials.FirstOrDefault(e => e.Name == _materialName);
            MaterialName = _materialName;

            if (Material != null)
            {
                // Each channel is a byte, so these strings hold values from 0 to 255.
                Red = Material.Color.Red.ToString();
                Green = Material.Color.Green.ToString();
                Blue = Material.Color.Blue.ToString();
                Transparency = Material.Transparency.ToString();
            }
            else
            {
                Red = StringResolver.Lookup(1963587979);
                Green = StringResolver.Lookup(1963587979);
                Blue = StringResolver.Lookup(1963587979);
                Transparency = StringResolver.Lookup(1963588017);
            }
        }

        #endregion

        #region Public Properties

        [Browsable(false)]
        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        [Browsable(false)]
        [XmlIgnore]
        public Material Material { get; set; }


        public string MaterialName { get; set; }

        public string NewName { get; set; }

        public string Red { get; set; }

        public string Green { get; set; }

        public string Blue { get; set; }

        public string Transparency { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws when no material has MaterialName, so nothing is changed in that case.
        /// </summary>
        public void Execute(Document document)
        {
            
            var materialCollector = new FilteredElementCollector(document);
            materialCollector.WherePasses(new ElementClassFilter(typeof(Material)));
            var materials = materialCollector.ToElements();
            var material = materials.FirstOrDefault(e => e.Name == MaterialName) as Material;
            if (material == null)
            {
                throw new Exception(StringResolver.Lookup(1963587914) + MaterialName + StringResolver.Lookup(1963587962));
            }

            if (!string.IsNullOrEmpty(NewName))
            {
                material.Name = NewName;
            }

            // Transparency must parse as an int and each colour string as a byte, so text outside
            // 0 to 255 throws before the colour is set; the rename above has already happened by
            // then.
            material.Transparency = int.Parse(Transparency);
            material.Color = new Color(byte.Parse(Red), byte.Parse(Green), byte.Parse(Blue));
        }

        public override string ToString() => MaterialName;

        public string GetDescription()
        {
            return StringResolver.Lookup(1963587948) + MaterialName;
        }

        #endregion
    }
}
