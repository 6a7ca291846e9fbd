namespace RevitUtils
{
    /// <summary>
    /// Wraps a bounded Revit line.
    /// </summary>
    public class Line
    {
        private Autodesk.Revit.DB.Line _line;

        public Line(Autodesk.Revit.DB.Line line)
        {
            _line = line;
        }

        /// <summary>
        /// 0 is the start and 1 the end.
        /// </summary>
        public XYZ get_EndPoint(int index)
        {
            return new XYZ(_line.GetEndPoint(index));
        }
    }
}
