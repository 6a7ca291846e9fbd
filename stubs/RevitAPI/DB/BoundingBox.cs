// Stand-in for the host API's bounding box (Autodesk.Revit.DB.BoundingBoxXYZ): the two corners of an element's
// extent, see Element.get_BoundingBox.
namespace Autodesk.Revit.DB
{
    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
    }
}
