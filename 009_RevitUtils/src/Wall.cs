using System.Collections.Generic;
using System.Linq;

namespace RevitUtils
{
    /// <summary>
    /// Wraps a Revit wall; its type is reached through ObjectType.
    /// </summary>
    public class Wall : Element
    {
        public Wall(Autodesk.Revit.DB.Element e) : base(e) { }

        public List<string> CompoundStructureLayers
        {
            get { return GetCompoundStructureLayers(); }
        }

        /// <summary>
        /// The family instances among the given elements that this wall hosts, such as its doors and
        /// windows.
        /// </summary>
        public FamilyInstance[] GetNestedInstances(List<Element> elementList)
        {
            return elementList.OfType<FamilyInstance>().Where(i => i.Host != null && i.Host.Id == Id).ToArray();
        }
    }
}
