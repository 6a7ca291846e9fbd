namespace RoomNumberUpdate
{
  /// <summary>
  /// Lookup of the hidden form texts by number; the texts are not kept here, so each number is
  /// given back as its digits.
  /// </summary>
  internal static class ResourceText
  {
    public static string ar(int id)
    {
      return id.ToString();
    }
  }
}
