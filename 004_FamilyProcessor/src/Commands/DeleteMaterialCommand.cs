/*
 * Names a material to remove from a family document and deletes it in Execute, finding it again by
 * name at that time.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Revit.DB;

namespace FamilyProcessor.Commands
{
    [Serializable]
    public class DeleteMaterialCommand : ICommand
    {
        #region Variables
        /// <summary>
        /// Public field, so XmlSerializer saves it; it is the only state Execute uses.
        /// </summary>
        public string materialName;
        #endregion

        #region Constructors

        private DeleteMaterialCommand() { }

        /// <summary>
        /// First throws when no material has this name, whereas Execute reports a missing material
        /// with its own message.
        /// </summary>
        public DeleteMaterialCommand(string materialName, Document document)
        {
            string _materialName = materialName;
            var materialCollector = new FilteredElementCollector(document);
            materialCollector.WherePasses(new ElementClassFilter(typeof(Material)));
            var materials = materialCollector.ToElements();
            Material = (Material)materials.First(e => e.Name == _materialName);
            this.materialName = _materialName;
        }

        /// <summary>
        /// Leaves Material null; Execute doesn't need it.
        /// </summary>
        public DeleteMaterialCommand(string materialName)
        {
            this.materialName = materialName;
        }

        #endregion

        #region Public Properties

        public string CommandDescription { get { return GetDescription(); } }

        [Browsable(false)]
        public string Test { get { return string.Empty; } set { } }

        /// <summary>
        /// Not saved to XML and not read by Execute.
        /// </summary>
        [XmlIgnore]
        public Material Material { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Throws if the material is no longer there, otherwise deletes it by element id.
        /// </summary>
        public void Execute(Document document)
        {
            var materialCollector = new FilteredElementCollector(document);
            materialCollector.WherePasses(new ElementClassFilter(typeof(Material)));
            var materials = materialCollector.ToElements();
            var material = materials.FirstOrDefault(e => e.Name == materialName) as Material;
            if (material == null)
            {
                throw new Exception(StringResolver.Lookup(1963587914) + materialName + StringResolver.Lookup(1963587962));
            }

            document.Delete(material.Id);
        }

        public override string ToString() => materialName;

        public string GetDescription()
        {
            return StringResolver.Lookup(1963587790) + materialName;
        }

        #endregion
    }
}
