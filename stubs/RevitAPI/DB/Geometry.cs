// Stand-in for the host API's geometry and locations (Autodesk.Revit.DB): points, lines, and an element's
// location read from and written to its Point/Curve attributes in the model file.
using System;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ() { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public static XYZ Zero { get { return new XYZ(0, 0, 0); } }

        public double DistanceTo(XYZ source)
        {
            return Math.Sqrt((X - source.X) * (X - source.X) + (Y - source.Y) * (Y - source.Y) + (Z - source.Z) * (Z - source.Z));
        }
        public XYZ Add(XYZ source) { return new XYZ(X + source.X, Y + source.Y, Z + source.Z); }
        public XYZ Subtract(XYZ source) { return new XYZ(X - source.X, Y - source.Y, Z - source.Z); }
        public XYZ Multiply(double value) { return new XYZ(X * value, Y * value, Z * value); }
        public static XYZ operator +(XYZ a, XYZ b) { return a.Add(b); }
        public static XYZ operator -(XYZ a, XYZ b) { return a.Subtract(b); }
        public static XYZ operator *(XYZ a, double value) { return a.Multiply(value); }
        public override string ToString() { return "(" + Format() + ")"; }

        internal string Format()
        {
            return string.Join(",", new[] { X, Y, Z }.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        internal static XYZ Parse(string text)
        {
            double[] v = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new XYZ(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }
    }

    public class UV
    {
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; private set; }
        public double V { get; private set; }
    }

    public abstract class Curve
    {
        public abstract XYZ GetEndPoint(int index);
        public double Length { get { return GetEndPoint(0).DistanceTo(GetEndPoint(1)); } }
    }

    public class Line : Curve
    {
        private readonly XYZ _start, _end;
        private Line(XYZ start, XYZ end) { _start = start; _end = end; }
        /// <summary>
        /// The distance between the two points is never checked here, so coincident or very close
        /// points still give a line; the host throws when the points are too close to form a bound
        /// curve.
        /// </summary>
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) { return new Line(endpoint1, endpoint2); }
        public override XYZ GetEndPoint(int index)
        {
            if (index != 0 && index != 1) throw new Autodesk.Revit.Exceptions.ArgumentException("The end index must be 0 or 1.");
            return index == 0 ? _start : _end;
        }
        public XYZ Direction
        {
            get { XYZ d = _end - _start; double l = Length; return new XYZ(d.X / l, d.Y / l, d.Z / l); }
        }
    }

    public class Location
    {
        internal readonly Element Element;
        internal Location(Element element) { Element = element; }
    }

    public class LocationPoint : Location
    {
        internal LocationPoint(Element element) : base(element) { }
        public XYZ Point
        {
            get { return XYZ.Parse(Element.GetAttribute("Point")); }
            set { Element.SetAttribute("Point", value.Format()); }
        }
    }

    public class LocationCurve : Location
    {
        internal LocationCurve(Element element) : base(element) { }
        public Curve Curve
        {
            get
            {
                string[] ends = Element.GetAttribute("Curve").Split(';');
                return Line.CreateBound(XYZ.Parse(ends[0]), XYZ.Parse(ends[1]));
            }
            set { Element.SetAttribute("Curve", value.GetEndPoint(0).Format() + ";" + value.GetEndPoint(1).Format()); }
        }
    }
}
