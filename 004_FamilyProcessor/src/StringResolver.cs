namespace FamilyProcessor
{
	/// <summary>
	/// Gives the module's hidden strings by number. They are not decoded: the text of a number is
	/// its digits.
	/// </summary>
	internal static class StringResolver
	{
		public static string Lookup( int id )
		{
			return id.ToString();
		}
	}
}
