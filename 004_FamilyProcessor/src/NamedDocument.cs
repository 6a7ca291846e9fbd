namespace FamilyProcessor
{
	/// <summary>
	/// A document with the name shown for it in a list; Item1 is the name, Item2 the document.
	/// </summary>
	public class NamedDocument<T1, T2>
	{
		public NamedDocument( T1 item1, T2 item2 )
		{
			Item1 = item1;
			Item2 = item2;
		}

		public T1 Item1 { get; private set; }

		public T2 Item2 { get; private set; }
	}
}
