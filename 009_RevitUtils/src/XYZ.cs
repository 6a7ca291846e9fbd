/*
 * Holds a point as three doubles set once in a constructor and never changed, and measures the
 * Euclidean distance between two points. For example, DistanceTo from (0,0,0) to (3,4,0) gives
 * sqrt(9+16+0) = 5.
 */
namespace RevitUtils
{
    /// <summary>
    /// A plain 3D point.
    /// </summary>
    public class XYZ
    {
        private double _x;
        private double _y;
        private double _z;

        public XYZ(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public XYZ(Autodesk.Revit.DB.XYZ p) : this(p.X, p.Y, p.Z)
        { }

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public double Z
        {
            get { return _z; }
        }

        public double DistanceTo(XYZ source)
        {
            return System.Math.Sqrt((_x - source.X) * (_x - source.X) + (_y - source.Y) * (_y - source.Y) + (_z - source.Z) * (_z - source.Z));
        }
    }
}
