using System;

namespace RevitUtils
{
    /// <summary>
    /// The point an element is placed at.
    /// </summary>
    public class LocationPoint : XYZ
    {
        public LocationPoint(Autodesk.Revit.DB.XYZ p) : base(p)
        { }

        /// <summary>
        /// Straight-line distance in 3D.
        /// </summary>
        public double Distance(LocationPoint other)
        {
            return Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));
        }
    }
}
