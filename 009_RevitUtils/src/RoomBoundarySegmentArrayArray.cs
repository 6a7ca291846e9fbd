/*
 * Steps through a sequence of boundary segment lists, one per loop, and wraps each list as a
 * RoomBoundarySegmentArray. MoveNext must have returned true before Current is read. Each read of
 * Current starts a fresh enumerator over the current list.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class RoomBoundarySegmentArrayArray
    {
        private IEnumerator<IList<BoundarySegment>> _segIter;
        private Autodesk.Revit.DB.Document _doc;

        public RoomBoundarySegmentArrayArray(IEnumerator<IList<BoundarySegment>> segIter, Autodesk.Revit.DB.Document doc)
        {
            _segIter = segIter;
            _doc = doc;
        }

        public bool MoveNext()
        {
            return _segIter.MoveNext();
        }

        public RoomBoundarySegmentArray Current
        {
            get
            {
                return new RoomBoundarySegmentArray(_segIter.Current.GetEnumerator(), _doc);
            }
        }
    }
}
