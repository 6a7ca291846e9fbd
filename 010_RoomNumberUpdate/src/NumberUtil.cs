using System;

namespace RoomNumberUpdate
{
  public class NumberUtil
  {
    public NumberUtil() { }

    /// <summary>
    /// Increments the numeric part of a number string by the given value,
    /// keeping any leading and trailing alpha characters.
    /// </summary>
    public static string IncremenNumber(string number, int incrementValue, out int integerNum)
    {
      int tmpInt;

      string blankCharacters = string.Empty;
      string alphaCharacters = string.Empty;

      // Just an integer, so return as an expected value
      if (int.TryParse(number, out tmpInt))
      {
        integerNum = tmpInt + incrementValue;
        return integerNum.ToString();
      }

      // Ends with a number
      if (number.Length > 0 && int.TryParse(number.Substring(number.Length - 1), out tmpInt))
      {
        // Trailing digits are stripped to leave the prefix, keeping at least one character. "B12"
        // gives prefix "B" and returns "B13".
        blankCharacters = number;

        while (blankCharacters.Length > 1 && int.TryParse(blankCharacters.Substring(blankCharacters.Length - 1), out tmpInt))
        {
          blankCharacters = blankCharacters.Substring(0, blankCharacters.Length - 1);
        }

        number = number.Replace(blankCharacters, string.Empty);
        int.TryParse(number, out tmpInt);
        tmpInt = tmpInt + incrementValue;
        integerNum = tmpInt;
        return blankCharacters + tmpInt.ToString();
      }

      // Starts with a number
      if (number.Length > 0 && int.TryParse(number.Substring(0, 1), out tmpInt))
      {
        // Leading digits are kept and the rest is the suffix. "12A" returns "13A".
        alphaCharacters = number;

        while (alphaCharacters.Length > 0 && int.TryParse(alphaCharacters.Substring(0, 1), out tmpInt))
        {
          alphaCharacters = alphaCharacters.Substring(1);
        }

        number = number.Replace(alphaCharacters, string.Empty);
        int.TryParse(number, out tmpInt);
        tmpInt = tmpInt + incrementValue;
        integerNum = tmpInt;
        return tmpInt.ToString() + alphaCharacters;
      }

      // Wants to drill through all alpha characters to find the number
      while (number.Length > 0 && !int.TryParse(number.Substring(number.Length - 1), out tmpInt))
      {
        string tmp = number.Substring(number.Length - 1);
        number = number.Substring(0, number.Length - 1);
        alphaCharacters = tmp + alphaCharacters;
      }

      // No digits at all, so there is nothing to increment
      if (number.Length == 0)
      {
        // A string with no digits comes back unchanged and integerNum is 0.
        integerNum = 0;
        return alphaCharacters;
      }

      // This splits the remainder into prefix and digit run. "A12" gives "A" and "12", so "A12B"
      // returns "A13B". Leading zeros are lost because int.ToString drops them: "A009" becomes
      // "A10".
      blankCharacters = number;
      int tmpPlace = 0;
      while (int.TryParse(number.Substring(number.Length - 1), out tmpInt))
      {
        number = number.Substring(0, number.Length - 1);
        tmpPlace++;
      }

      number = blankCharacters.Substring(blankCharacters.Length - tmpPlace);
      blankCharacters = blankCharacters.Substring(0, blankCharacters.Length - number.Length);

      if ((blankCharacters + alphaCharacters) != number)
      {
        number = number.Replace(blankCharacters, string.Empty);
        number = number.Replace(alphaCharacters, string.Empty);
        int.TryParse(number, out tmpInt);
        tmpInt = tmpInt + incrementValue;
        integerNum = tmpInt;
        return blankCharacters + tmpInt.ToString() + alphaCharacters;
      }

      // Should not ever run here, but here just in case
      integerNum = 0;
      return number;
    }
  }
}
