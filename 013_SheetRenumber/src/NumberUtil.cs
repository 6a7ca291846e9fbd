using System;

namespace SheetRenumber
{
    /// <summary>
    /// Increments the numeric part of a sheet number while keeping any text prefix or suffix.
    /// </summary>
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
            int num5;
            string str = string.Empty;
            string str2 = string.Empty;
            // A wholly numeric value is just added to, e.g. "12" plus 1 gives "13".
            if (int.TryParse(number, out num5))
            {
                integerNum = num5 + incrementValue;
                return integerNum.ToString();
            }

            // Trailing digits after a prefix: "A09" plus 1 gives "A10"; leading zeros are not
            // kept, so "A009" gives "A10".
            if (int.TryParse(number.Substring(number.Length - 1), out num5))
            {
                str = number;
                while (str.Length > 1 && int.TryParse(str.Substring(str.Length - 1), out num5))
                {
                    str = str.Substring(0, str.Length - 1);
                }
                number = number.Replace(str, string.Empty);

                int.TryParse(number, out num5);

                num5 += incrementValue;

                integerNum = num5;
                return str + num5.ToString();
            }

            // Leading digits with a text suffix: "12B" plus 1 gives "13B".
            if (int.TryParse(number.Substring(0, 1), out num5))
            {
                str2 = number;
                while (str2.Length > 0 && int.TryParse(str2.Substring(0, 1), out num5))
                {
                    str2 = str2.Substring(1);
                }
                number = number.Replace(str2, string.Empty);

                int.TryParse(number, out num5);

                num5 += incrementValue;

                integerNum = num5;
                return num5.ToString() + str2;
            }

            // Digits inside text: the trailing text is split off first, e.g. "A12-B" gives prefix
            // "A", digits "12", suffix "-B", giving "A13-B".
            while (((number.Length > 0) && !int.TryParse(number.Substring(number.Length - 1), out num5)))
            {
                string str3 = number.Substring(number.Length - 1);
                number = number.Substring(0, number.Length - 1);
                str2 = str3 + str2;
            }

            // Nothing but text: there are no digits to increment.
            if (number.Length == 0)
            {
                integerNum = 0;
                return str2;
            }

            str = number;
            int num6 = 0;
            while (int.TryParse(number.Substring(number.Length - 1), out num5))
            {
                number = number.Substring(0, number.Length - 1);
                num6++;
            }

            number = str.Substring(str.Length - num6);
            str = str.Substring(0, str.Length - number.Length);
            if ((str + str2) != number)
            {
                number = number.Replace(str, string.Empty);
                number = number.Replace(str2, string.Empty);

                int.TryParse(number, out num5);

                num5 += incrementValue;

                integerNum = num5;
                return str + num5.ToString() + str2;
            }
            else
            {
                // With no digits to increment, the number comes back unchanged and integerNum is
                // 0.
                integerNum = 0;
                return number;
            }
        }
    }
}
