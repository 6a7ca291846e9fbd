/*
 * Records a material's name, color channels and transparency as strings, so the command can be
 * serialized and later replayed against a Revit document. The constructor reads these values from
 * an existing material with the same name in the given document, or uses defaults if there is
 * none. Execute then creates a new material under that name and writes the stored values back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class AddMaterialCommand : ICommand
    {
        private AddMaterialCommand()
        {
        }

        public AddMaterialCommand(string materialName, Document document)
        {
            string name = materialName;
            FilteredElementCollector elements = new FilteredElementCollector(document);
            elements.WherePasses(new ElementClassFilter(typeof(Material)));
            var l = elements.ToElements();
            // The name match is exact and case-sensitive, and FirstOrDefault takes the first
            // match; when nothing matches, the as-cast leaves Material null.
            this.Material = l.FirstOrDefault(e => e.Name == name) as Material;
            this.MaterialName = name;

            if (this.Material != null)
            {
                this.Red = this.Material.Color.Red.ToString();
                this.Green = this.Material.Color.Green.ToString();
                this.Blue = this.Material.Color.Blue.ToString();
                this.Transparency = this.Material.Transparency.ToString();
            }
            else
            {
                // With no matching material, the defaults are black with Transparency "100".
                this.Red = "0";
                this.Green = "0";
                this.Blue = "0";
                this.Transparency = "100";
            }
        }

        [Browsable(false)]
        public string CommandDescription { get { return this.GetDescription(); } }

        [Browsable(false)]
        public string Test
        {
            // Test always reads as empty and discards anything written to it.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Material is left out of the XML, so after deserialization only the string properties
        /// carry the data that Execute needs.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public Material Material { get; set; }

        public string MaterialName { get; set; }

        public string Red { get; set; }

        public string Green { get; set; }

        public string Blue { get; set; }

        public string Transparency { get; set; }

        public void Execute(Document document)
        {
            var id = Material.Create(document, this.MaterialName);
            Material m = document.GetElement(id) as Material;

            // The strings are only parsed here, so a Red of "300" is accepted by the setter but
            // makes byte.Parse throw during Execute.
            m.Transparency = int.Parse(this.Transparency);
            m.Color = new Color(byte.Parse(this.Red), byte.Parse(this.Green), byte.Parse(this.Blue));
        }

        public override string ToString()
        {
            return MaterialName;
        }

        public string GetDescription()
        {
            return "Add material: " + this.MaterialName;
        }
    }
}
