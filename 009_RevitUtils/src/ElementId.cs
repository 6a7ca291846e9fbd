namespace RevitUtils
{
    /// <summary>
    /// An element id as a plain settable integer.
    /// </summary>
    public class ElementId
    {
        private int _value;

        public ElementId()
        { }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
