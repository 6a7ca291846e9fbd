/*
 * Wraps a Room for display with per-row editing state. This state is the Update flag (true from
 * construction), the proposed NewNumber and its integer part NewIntNumber.
 */
using RevitUtils;

namespace RoomNumberUpdate
{
  public class RoomContainer
  {
    private Room _room;

    private bool _update;
    private string _newNumber;
    private int _newIntNumber;

    public RoomContainer(Room room)
    {
      _update = true;
      _room = room;
    }

    public bool Update
    {
      get { return _update; }
      set { _update = value; }
    }

    // The room name with the room number removed from its end
    public string Name
    {
      get
      {
        // Assumes the room name is at least as long as the number, since otherwise Substring
        // throws. For example, name "Office 101" with number "101" gives "Office ".
        return (Room.Name.Substring(0, Room.Name.Length - Room.Number.Length));
      }
    }

    public string Number
    {
      get
      {
        return _room.Number;
      }
    }

    public string NewNumber
    {
      get
      {
        return _newNumber;
      }
      set
      {
        _newNumber = value;
      }
    }

    public int NewIntNumber
    {
      get
      {
        return _newIntNumber;
      }
      set
      {
        _newIntNumber = value;
      }
    }

    public Room Room
    {
      get
      {
        return _room;
      }
    }
  }
}
