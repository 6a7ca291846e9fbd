/*
 * Holds an enumerator over the segments of one boundary loop and passes it, with the document, to
 * BoundarySegmentArrayIterator. Every ForwardIterator call hands over the same enumerator object,
 * not a new one, so iterators made from one array share a position.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace RevitUtils
{
    public class RoomBoundarySegmentArray
    {
        private IEnumerator<BoundarySegment> _segments;
        private Autodesk.Revit.DB.Document _doc;

        public RoomBoundarySegmentArray(IEnumerator<BoundarySegment> bsa, Autodesk.Revit.DB.Document doc)
        {
            _segments = bsa;
            _doc = doc;
        }

        public BoundarySegmentArrayIterator ForwardIterator()
        {
            return new BoundarySegmentArrayIterator(_segments, _doc);
        }
    }
}
