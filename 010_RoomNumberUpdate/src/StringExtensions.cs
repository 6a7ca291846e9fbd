/*
 * Builds sort keys so that a plain ordinal string comparison orders embedded digit runs by numeric
 * value. Each run gets a length prefix, and leading zeros can be moved into a trailing suffix so
 * they only break ties.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace RoomNumberUpdate
{
  public static class StringExtensions
  {
    private static Regex RegexDecimalString = new Regex(
      @"(\d+)",
      RegexOptions.Compiled | RegexOptions.ExplicitCapture);

    private static Regex RegexAlphaNumericHex = new Regex(
      @"(0x[\da-fA-F]+|\d+)",
      RegexOptions.Compiled | RegexOptions.ExplicitCapture
        // because it's possible the regex could have been retrieved out of the cache
        // already compiled, it's not safe to assume CultureInvariant
        // as performed Regex.CompileToAssembly, so explicitly specify
        | RegexOptions.CultureInvariant
        | RegexOptions.IgnoreCase);

    /// <summary>
    /// Requires zeroCount &gt;= 1, because 0 would index before the start of the string. Counts 1
    /// to 9 append one digit; larger counts append '9', then the digit count of (zeroCount - 10),
    /// then that value. For example, 12 gives "912" and 3 gives "3", so longer runs sort after
    /// shorter ones.
    /// </summary>
    private static void AppendZeroPaddedString(StringBuilder sb, int zeroCount)
    {
      if (zeroCount <= 9)
      {
        sb.Append("123456789"[zeroCount - 1]);
      }
      else
      {
        sb.Append('9');

        string zCount = (zeroCount - 9 - 1).ToString();
        sb.Append(zCount.Length.ToString());
        sb.Append(zCount);
      }
    }

    public static string GetAlphaNumericOrderToken(this string s)
    {
     return GetAlphaNumericOrderToken(s, false);
    }

    public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns)
    {
      return GetAlphaNumericOrderToken(s, includeHexPatterns, true);
    }

    /// <summary>
    /// For example, "A007" becomes "A17 3" and "A7" becomes "A17 1": both share the main key and
    /// differ only in the padding suffix, while "A10" becomes "A210 1" and sorts after them.
    /// </summary>
    public static string GetAlphaNumericOrderToken(this string s, bool includeHexPatterns, bool ignoreZeroPadding)
    {
      if (s == null)
      {
        // A null input is returned as null.
        return s;
      }

      MatchCollection matches;
      if (includeHexPatterns)
      {
        matches = RegexAlphaNumericHex.Matches(s);
      }
      else
      {
        matches = RegexDecimalString.Matches(s);
      }

      if (matches.Count == 0)
      {
        // Without any digit run, the input is returned unchanged and gets no padding suffix.
        return s;
      }

      StringBuilder token = new StringBuilder(s.Length + matches.Count * 2);

      StringBuilder zeroPadding = null;
      if (ignoreZeroPadding)
      {
        zeroPadding = new StringBuilder(matches.Count);
      }

      int position = 0;
      foreach (Match match in matches)
      {
        token.Append(s, position, match.Index - position);

        int digitCount = match.Length;
        int leadingZeros = 0;
        if (ignoreZeroPadding)
        {
          // Stops one short of the run's length, so at least one digit always stays: "000" keeps
          // "0" and counts 2 leading zeros.
          while (leadingZeros + 1 < digitCount && s[match.Index + leadingZeros] == '0')
          {
            leadingZeros++;
          }
          digitCount -= leadingZeros;
        }

        AppendZeroPaddedString(token, digitCount);
        token.Append(s, match.Index + leadingZeros, match.Length - leadingZeros);

        if (ignoreZeroPadding)
        {
          // Stores leadingZeros + 1 so the value is always at least 1, as AppendZeroPaddedString
          // requires.
          AppendZeroPaddedString(zeroPadding, leadingZeros + 1);
        }

        position = match.Index + match.Length;
      }

      token.Append(s, position, s.Length - position);

      if (ignoreZeroPadding)
      {
        // The padding suffix goes after a space, so it only affects order between keys whose main
        // parts are equal.
        token.Append(' ');
        token.Append(zeroPadding.ToString());
      }

      return token.ToString();
    }
  }
}
