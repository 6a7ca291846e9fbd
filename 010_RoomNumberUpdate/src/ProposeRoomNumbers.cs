/*
 * Assigns consecutive new numbers, starting from startingNumber, to the rooms marked for update;
 * all other rooms keep their current number.
 */
using System.Collections.Generic;

namespace RoomNumberUpdate
{
  public class ProposeRoomNumbers
  {
    public ProposeRoomNumbers() { }

    public static List<RoomContainer> ProposeNewRoomNumbers(List<RoomContainer> roomList, string startingNumber, int incrementValue)
    {
      string newNumber = startingNumber;
      int newIntNumber;

      // Finds the starting integer by incrementing once and subtracting the step. For example,
      // "101" with step 2 yields 103, and 103 - 2 = 101.
      NumberUtil.IncremenNumber(startingNumber, incrementValue, out newIntNumber);
      newIntNumber = newIntNumber - incrementValue;

      foreach (RoomContainer room in roomList)
      {
        // Skipped rooms do not use up a number, so numbering continues unbroken across them.
        if (room.Update)
        {
          room.NewNumber = newNumber;
          room.NewIntNumber = newIntNumber;
          newNumber = NumberUtil.IncremenNumber(newNumber, incrementValue, out newIntNumber);
        }
        else
        {
          room.NewNumber = room.Number;
        }
      }

      return roomList;
    }
  }
}
