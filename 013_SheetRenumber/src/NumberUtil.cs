/*
 * Shifts a run of digits inside a sheet-number string by a signed amount while keeping the text
 * around it, returning the new string and putting the new integer in the out parameter. It tries
 * four shapes in order: a plain integer, text ending in digits, text starting with digits, and
 * digits with text on both sides. Text with no digits comes back unchanged with 0.
 */
using System;

namespace SheetRenumber
{
    public class NumberUtil
    {
        /// <summary>
        /// Increment the input number then output the incremented number as string
        /// </summary>
        /// <param name="number">Input value</param>
        /// <param name="incrementValue">Increment value</param>
        /// <param name="integerNum">Ouput an integer portion of the incremented number</param>
        /// <returns>Output the full incremented number as a string</returns>
        public static string IncremenNumber(string number, int incrementValue, out int integerNum)
        {
            int tmpInt;
            string blankCharacters = string.Empty;
            string alphaCharacters = string.Empty;
            // The whole string is an integer, so "9" with -1 gives "8"; a value outside int range
            // fails here and falls through to the next shape.
            if (int.TryParse(number, out tmpInt))
            {
                integerNum = tmpInt + incrementValue;
                return integerNum.ToString();
            }

            // Ends in a digit: the prefix up to the last non-digit is kept and the trailing digits
            // are parsed, so "A101" with +1 gives "A102". Leading zeros are lost, so "A009" with
            // +1 gives "A10".
            if (int.TryParse(number.Substring(number.Length - 1), out tmpInt))
            {
                blankCharacters = number;
                while (blankCharacters.Length > 1 && int.TryParse(blankCharacters.Substring(blankCharacters.Length - 1), out tmpInt))
                {
                    blankCharacters = blankCharacters.Substring(0, blankCharacters.Length - 1);
                }
                number = number.Replace(blankCharacters, string.Empty);

                // If the digits do not fit an int, TryParse leaves 0 and the result is just the
                // increment.
                int.TryParse(number, out tmpInt);

                tmpInt += incrementValue;

                integerNum = tmpInt;
                return blankCharacters + tmpInt.ToString();
            }

            // Starts with a digit and does not end in one: the leading digits change and the rest
            // is appended, so "12B" with +1 gives "13B".
            if (int.TryParse(number.Substring(0, 1), out tmpInt))
            {
                alphaCharacters = number;
                while (alphaCharacters.Length > 0 && int.TryParse(alphaCharacters.Substring(0, 1), out tmpInt))
                {
                    alphaCharacters = alphaCharacters.Substring(1);
                }
                number = number.Replace(alphaCharacters, string.Empty);

                int.TryParse(number, out tmpInt);

                tmpInt += incrementValue;

                integerNum = tmpInt;
                return tmpInt.ToString() + alphaCharacters;
            }

            // Neither end is a digit: trailing text is moved into alphaCharacters, then the digits
            // before it are counted from the right.
            while (((number.Length > 0) && !int.TryParse(number.Substring(number.Length - 1), out tmpInt)))
            {
                string tmp = number.Substring(number.Length - 1);
                number = number.Substring(0, number.Length - 1);
                alphaCharacters = tmp + alphaCharacters;
            }

            // Nothing but text: there are no digits to increment.
            if (number.Length == 0)
            {
                integerNum = 0;
                return alphaCharacters;
            }

            blankCharacters = number;
            int tmpPlace = 0;
            // The first character is known not to be a digit here, so this loop stops before
            // number becomes empty.
            while (int.TryParse(number.Substring(number.Length - 1), out tmpInt))
            {
                number = number.Substring(0, number.Length - 1);
                tmpPlace++;
            }

            // Splits "A-12b" into prefix "A-", digits "12" and suffix "b", which gives "A-13b" for
            // +1.
            number = blankCharacters.Substring(blankCharacters.Length - tmpPlace);
            blankCharacters = blankCharacters.Substring(0, blankCharacters.Length - number.Length);
            if ((blankCharacters + alphaCharacters) != number)
            {
                number = number.Replace(blankCharacters, string.Empty);
                number = number.Replace(alphaCharacters, string.Empty);

                int.TryParse(number, out tmpInt);

                tmpInt += incrementValue;

                integerNum = tmpInt;
                return blankCharacters + tmpInt.ToString() + alphaCharacters;
            }
            else
            {
                integerNum = 0;
                return number;
            }
        }
    }
}
