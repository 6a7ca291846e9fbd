namespace RevitUtils
{
    /// <summary>
    /// How a parameter stores its value, in the order of the Revit enum.
    /// </summary>
    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }
}
