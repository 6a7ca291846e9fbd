namespace RevitUtils
{
    /// <summary>
    /// Common base of the wrapper classes.
    /// </summary>
    public class RevitUtilsObject
    {
        public RevitUtilsObject()
        { }
    }
}
