/*
 * Holds a minimum and a maximum corner as library XYZ points; both stay null until set and are
 * never checked against each other.
 */
namespace RevitUtils
{
    public class BoundingBoxXYZ
    {
        private XYZ _min;
        private XYZ _max;
        public BoundingBoxXYZ() 
        { }

        public XYZ Min
        {
            get { return this._min; }
            set { this._min = value; }
        }

        public XYZ Max
        {
            get { return this._max; }
            set { this._max = value; }
        }


    }
}
