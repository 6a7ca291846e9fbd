/*
 * Builds sort keys from strings so that plain ordinal comparison orders embedded numbers by value:
 * each digit run is rewritten as a length prefix followed by its digits. The shorter overloads
 * chain down to the three-argument one, which by default matches only decimal runs and trims zero
 * padding. AppendNumberLength writes both the inline prefixes and the padding tokens that go after
 * a trailing space.
 */
using System.Text;
using System.Text.RegularExpressions;

namespace SpaceSync
{
    public static class StringExtensions
    {
        private static Regex _numberMatch = new(
            @"\d+",
            RegexOptions.ExplicitCapture |
            RegexOptions.Compiled
        );

        /// <summary>
        /// Used when includeHexPatterns is set; it matches case-insensitive hex digit runs with an
        /// optional 0x prefix.
        /// </summary>
        private static Regex _numberMatchHex = new(
           @"(?=0x)*(0x)?([0-9a-f])+(?<=x)*",
            RegexOptions.IgnoreCase |
            RegexOptions.ExplicitCapture |
            RegexOptions.Compiled |
            RegexOptions.CultureInvariant
        );

        private static readonly string[] TokenByCount = new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        /// <summary>
        /// Lengths 1 to 9 become one digit, so a shorter number sorts first; longer ones get '9',
        /// then the digit count of length minus 10, then that value, e.g. length 12 gives "912".
        /// </summary>
        private static void AppendNumberLength(StringBuilder builder, int numberLength)
        {
            if (numberLength <= 9)
            {
                builder.Append(TokenByCount[numberLength - 1]);
                return;
            }

            // Длинный режим

            builder.Append('9');

            var numLengthStr = (numberLength - 9 - 1).ToString();

            builder.Append(numLengthStr.Length.ToString());

            builder.Append(numLengthStr);
        }

        public static string GetAlphaNumericOrderToken(this string s)
        {
            return GetAlphaNumericOrderToken(s, false);
        }

        public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns)
        {
            return GetAlphaNumericOrderToken(s, includeHexPatterns, true);
        }

        public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns, bool ignoreZeroPadding)
        {
            // Null comes back as null.
            if (s == null)
            {
                return s;
            }

            int sourceStringIndex;
            int nextNumberLength;

            var numberMatches = includeHexPatterns ? _numberMatchHex.Matches(s) : _numberMatch.Matches(s);

            // A string with no number comes back unchanged, without any padding suffix.
            if (numberMatches.Count == 0)
            {
                return s;
            }

            // Reserves about two extra characters per number for the length prefixes.
            var builder = new StringBuilder(s.Length + numberMatches.Count * 2);

            sourceStringIndex = 0; // используется и в цикле и для записи хвоста строки!

            // в режиме ignoreZeroPadding собираем в конец строки опущенное количество Pad-ов
            StringBuilder zeroPaddingTokenBuilder = null;
            if (ignoreZeroPadding)
            {
                zeroPaddingTokenBuilder = new StringBuilder(numberMatches.Count);
            }

            foreach (Match numberMath in numberMatches)
            {
                // Copies the text between the previous number and this one; after the loop the
                // same index copies the tail.
                builder.Append(s, sourceStringIndex, numberMath.Index - sourceStringIndex);

                // obtain number size and trim leading zeros
                nextNumberLength = numberMath.Length;

                int zeroCounter = 0;
                if (ignoreZeroPadding)
                {
                    // Stops one digit short of the run length, so an all-zero run such as "000"
                    // keeps a single "0".
                    while (((zeroCounter + 1) < nextNumberLength) && s[numberMath.Index + zeroCounter] == '0')
                    {
                        zeroCounter++;
                    }
                    nextNumberLength -= zeroCounter;
                }

                AppendNumberLength(builder, nextNumberLength);
                builder.Append(s, numberMath.Index + zeroCounter, numberMath.Length - zeroCounter); // append the value of the number.

                // Records zeros plus one per number, in order, so "a007b" becomes "a17b 3" and
                // "a7b" becomes "a17b 1": equal values match up to the space, and the padding
                // breaks the tie.
                if (ignoreZeroPadding)
                {
                    // билдер в конце добавит пад-ов столько раз
                    // сколько-раз нужно
                    AppendNumberLength(zeroPaddingTokenBuilder, zeroCounter + 1);
                }

                sourceStringIndex = numberMath.Index + numberMath.Length;
            }

            builder.Append(s, sourceStringIndex, s.Length - sourceStringIndex);

            if (ignoreZeroPadding)
            {
                builder.Append(' ');
                builder.Append(zeroPaddingTokenBuilder);
            }

            return builder.ToString();
        }
    }
}
