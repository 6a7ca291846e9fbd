// Stand-in for the host API's layered structure of walls, floors and ceilings (Autodesk.Revit.DB.HostObjAttributes,
// CompoundStructure, CompoundStructureLayer, MaterialFunctionAssignment). A wall, floor or ceiling type lists its
// layers in the model file from the exterior (top) side as Layers="Function,materialId,width;...", e.g.
// <Element Id="40" Class="WallType" Name="Interior 100" Layers="Finish1,5,0.04;Structure,6,0.25;Finish2,5,0.04"/>.
// An element's materials (Element.GetMaterialIds) are its type's layer materials, then the values of its own and
// its type's Material parameters, each once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }

    public class HostObjAttributes : ElementType
    {
        /// <summary>Null when the type lists no layers.</summary>
        public CompoundStructure GetCompoundStructure()
        {
            string layers = GetAttribute("Layers");
            if (string.IsNullOrEmpty(layers)) return null;
            return new CompoundStructure(layers.Split(';').Select(l => l.Split(',')).Select(f => new CompoundStructureLayer(
                double.Parse(f[2], CultureInfo.InvariantCulture),
                (MaterialFunctionAssignment)Enum.Parse(typeof(MaterialFunctionAssignment), f[0]),
                new ElementId(int.Parse(f[1], CultureInfo.InvariantCulture)))).ToList());
        }
    }

    public class FloorType : HostObjAttributes { }

    public class CeilingType : HostObjAttributes { }

    public class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> _layers;
        internal CompoundStructure(List<CompoundStructureLayer> layers) { _layers = layers; }
        public IList<CompoundStructureLayer> GetLayers() { return new List<CompoundStructureLayer>(_layers); }
        public int LayerCount { get { return _layers.Count; } }
    }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }
}
