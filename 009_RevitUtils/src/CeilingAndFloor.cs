using Autodesk.Revit.DB;
namespace RevitUtils
{
    /// <summary>
    /// Base wrapper for ceilings and floors: the layers of their type.
    /// </summary>
    public class CeilingAndFloor : Element
    {
        public CeilingAndFloor(Autodesk.Revit.DB.Element e) : base(e) { }

        public System.Collections.Generic.List<string> CompoundStructureLayers
        {
            get { return GetCompoundStructureLayers(); }
        }
    }

}
