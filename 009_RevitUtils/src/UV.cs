/*
 * Read-only wrapper around a Revit UV point, built either from an existing UV or from two
 * coordinates. U and V return its components.
 */
using Autodesk.Revit.DB;

namespace RevitUtils
{
    public class UV
    {
        private Autodesk.Revit.DB.UV _uv;

        public UV(Autodesk.Revit.DB.UV uv)
        {
            _uv = uv;
        }

        public UV(double u, double v)
        {
            _uv = new Autodesk.Revit.DB.UV(u, v);
        }

        public double U
        {
            get
            {
                return _uv.U;
            }
        }

        public double V
        {
            get
            {
                return _uv.V;
            }
        }
    }
}
