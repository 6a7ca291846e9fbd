using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SheetRenumber
{
    /// <summary>
    /// Extension methods that build sort tokens ordering embedded numbers numerically.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Matches a digit run, optionally led by a dot and optionally followed by a decimal part,
        /// e.g. "12", ".5" or "3.14". Only whole matches are used.
        /// </summary>
        private static Regex _AlphaNumericRegex = new Regex(@"(\.?\d+(?:\.\d+)?)", RegexOptions.ExplicitCapture | RegexOptions.Compiled);
        private static Regex _AlphaNumericWithHexRegex = new Regex(@"(\.?\d+(?:\.\d+)?|0x[A-F0-9]+|0X[A-F0-9]+)", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.CultureInvariant);


        /// <summary>
        /// Generate longer strings for first characters to have proper sorted order across different length values
        /// The 1-9 then having a data declaring the length and then value of the number
        /// This will accept any length value, resulting in a string that can be simply sorted.
        /// </summary>
        /// <param name="builder"></param>
        /// <param name="number"></param>
        private static void AddNumberLength(StringBuilder builder, int number)
        {
            if (number <= 9)
            {
                // Lengths 1 to 9 become that single digit, so a shorter number sorts before a
                // longer one.
                builder.Append(".123456789"[number]);
                return;
            }

            // Longer lengths get '9', then the digit count of (number - 10), then that value. For
            // example, 12 gives "912" and 125 gives "93115", so ordinal order still rises with
            // length.
            builder.Append('9');
            var lengthValue = (number - 9 - 1).ToString();
            builder.Append(lengthValue.Length.ToString());
            builder.Append(lengthValue);
        }

        /// <summary>
        /// Takes a string and generates a sort token that orders numeric parts by their numerical value,
        /// so that "SV20" is sorted after "SV03".  Hexadecimal values are not treated as numbers and
        /// zero padding is ignored.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string GetAlphaNumericOrderToken(this string s)
        {
            // Hex patterns are off and zero padding is ignored.
            return GetAlphaNumericOrderToken(s, false);
        }

        /// <summary>
        /// Takes a string and generates a sort token that orders numeric parts by their numerical value,
        /// so that "SV20" is sorted after "SV03".  Set includeHexPatterns to true if hexadecimal numeric sorting
        /// is necessary, so that "0xFF" is sorted before "0x100".  Zero padding is ignored.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="includeHexPatterns"></param>
        /// <returns></returns>
        public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns)
        {
            return GetAlphaNumericOrderToken(s, includeHexPatterns, true);
        }

        /// <summary>
        /// Takes a string and generates a sort token that orders numeric parts by their numerical value,
        /// so that "SV20" is sorted after "SV03".  Set includeHexPatterns to true if hexadecimal numeric sorting
        /// is necessary, so that "0xFF" is sorted before "0x100".
        /// If ignoreZeroPadding is true, leading zeros are removed from each number and their counts are appended
        /// at the end of the token, so "SV1" is sorted before "SV01".
        /// </summary>
        /// <param name="s"></param>
        /// <param name="includeHexPatterns"></param>
        /// <param name="ignoreZeroPadding"></param>
        /// <returns></returns>
        public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns, bool ignoreZeroPadding)
        {
            // Null input returns null.
            if (s == null)
                return s;

            // Check that we have any matches before building up the StringBuilder that will hold all the diffs
            MatchCollection matches;
            if (includeHexPatterns)
                matches = _AlphaNumericWithHexRegex.Matches(s);
            else
                matches = _AlphaNumericRegex.Matches(s);

            // A string with no digits comes back unchanged, without the zero-pad suffix.
            if (matches.Count == 0)
                return s;

            // We'll keep track of copying our own strings.
            // Start by copying the same capacity and then purposely going a little over since we
            // will always have some edits to the "normal" string, due to lengths and space chars
            var sb = new StringBuilder(s.Length + matches.Count * 2);

            // If we are ignoring the zero padding, build up a string that contains the length of each zero pad
            StringBuilder zeroBuilder = null;
            // zeroBuilder stays null unless ignoreZeroPadding is set, and it is only used under
            // that same flag.
            if (ignoreZeroPadding)
                zeroBuilder = new StringBuilder(matches.Count);

            int previousIndex = 0;
            // Each number becomes its length code followed by its digits, so ordinal comparison
            // orders numbers by value. "SV3" gives "SV13" and "SV20" gives "SV220".
            foreach (Match match in matches)
            {
                // If the string doesn't start with a number, copy in the first pieces of string
                sb.Append(s, previousIndex, match.Index - previousIndex);

                int matchLen = match.Length;
                int zeroPadding = 0;

                // The zero count never includes the last character, so "000" keeps "0" with length
                // 1.
                if (ignoreZeroPadding)
                {
                    // Count the leading zeros, keeping at least one character
                    for (; zeroPadding + 1 < matchLen && s[match.Index + zeroPadding] == '0'; zeroPadding++) ;

                    // Remove the zero padding
                    matchLen -= zeroPadding;
                }

                // Denote to the sort order how long the number string is
                AddNumberLength(sb, matchLen);

                // Add this next number to the sort key (without the zero padding)
                sb.Append(s, match.Index + zeroPadding, match.Length - zeroPadding);

                // Record the zero padding length when the zero padding is ignored
                if (ignoreZeroPadding)
                    AddNumberLength(zeroBuilder, zeroPadding + 1);

                // Update the pointer to move ahead the index
                previousIndex = match.Index + match.Length;
            }

            // Copy the remaining string
            sb.Append(s, previousIndex, s.Length - previousIndex);

            // If we are ignoring the zero padding add the list of them as the last string in the chain
            // to be used with ThenBy sorting
            if (ignoreZeroPadding)
            {
                // A space compares below digits and letters ordinally, so the zero-pad counts act
                // as a tie-break after the main part. "SV3" gives "SV13 1" and "SV03" gives "SV13
                // 2".
                sb.Append(' ');
                sb.Append(zeroBuilder);
            }

            return sb.ToString();
        }

    }
}
