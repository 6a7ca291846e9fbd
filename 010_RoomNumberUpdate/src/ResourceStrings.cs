namespace RoomNumberUpdate
{
  /// <summary>
  /// Messages shown while the template room is picked.
  /// </summary>
  public static class ResourceStrings
  {
    public const string SelectTemplateNumber_ = "Select the room (or room tag) that gets the inserted number.";

    public const string TemplateRoomNotSelected_ = "No template room was selected.";

    public const string RoomSelectNoted_1 = "Now select the rooms to renumber.";
  }
}
