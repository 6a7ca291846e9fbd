/*
 * Steps through a sequence of boundary segments and wraps each one as a RoomBoundarySegment
 * together with the document it belongs to. Call MoveNext first, and read Current only after
 * MoveNext has returned true; each read builds a new wrapper.
 */
using System.Collections.Generic;

using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class BoundarySegmentArrayIterator
    {
        private IEnumerator<Autodesk.Revit.DB.BoundarySegment> _boundarySegment;
        private Autodesk.Revit.DB.Document _doc;


        public BoundarySegmentArrayIterator(IEnumerator<Autodesk.Revit.DB.BoundarySegment> bsai, Autodesk.Revit.DB.Document doc)
        {
            this._boundarySegment = bsai;
            this._doc = doc;
        }

        public bool MoveNext()
        {
            return this._boundarySegment.MoveNext();
        }
        public RoomBoundarySegment Current
        {
            get
            {
                return new RoomBoundarySegment(this._boundarySegment.Current, this._doc);
            }
        }

    }
}
