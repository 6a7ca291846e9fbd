namespace DoorMarkUpdate
{
    /// <summary>
    /// Lookup of the form's hidden texts by number; the texts are not kept here, so each
    /// number is given back as its digits.
    /// </summary>
    internal static class TextResources
    {
        public static string br(int id)
        {
            return id.ToString();
        }
    }
}
