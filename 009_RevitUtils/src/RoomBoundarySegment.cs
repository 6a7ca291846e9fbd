/*
 * Wraps one Revit room boundary segment together with the document it came from. Curve and Element
 * are worked out again on every read, not cached.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class RoomBoundarySegment
    {
        private BoundarySegment _segment;
        private Autodesk.Revit.DB.Document _doc;

        public RoomBoundarySegment(BoundarySegment bs, Autodesk.Revit.DB.Document doc)
        {
            _segment = bs;
            _doc = doc;
        }

        public Line Curve
        {
            get
            {
                try
                {
                    Autodesk.Revit.DB.Curve c = _segment.GetCurve();
                    // Only straight segments produce a value. An arc or any other curve type gives
                    // null, and so does any exception thrown by GetCurve.
                    if (c != null && c is Autodesk.Revit.DB.Line)
                    {
                        return new global::RevitUtils.Line((Autodesk.Revit.DB.Line)c);
                    }
                    return null;
                }
                catch
                {
                    return null;
                }
            }
        }

        public Element Element
        {
            get
            {
                // Looks up the segment's ElementId in the stored document and returns null when
                // the document has no such element.
                Autodesk.Revit.DB.Element e = _doc.GetElement(_segment.ElementId);
                if (e == null) return null;
                return global::RevitUtils.Element.GetElementFromAutodeskType(e);
            }
        }
    }
}
