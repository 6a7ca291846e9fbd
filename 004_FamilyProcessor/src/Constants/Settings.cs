namespace FamilyProcessor.Constants
{
	/// <summary>
	/// Messages and formats used by the parameter views.
	/// </summary>
	internal static class Settings
	{
		public const string Error = "Error";
		public const string FullNameIsRequired = "A full name is required.";
		public const string TypeIsRequired = "A parameter type is required.";
		public const string Project_Without_Shared_Parameters = "There are no shared parameters in the shared parameter file.";
		/// <summary>
		/// Row filter on the parameter table's "Parameter" column; {0} is the text typed.
		/// </summary>
		public const string ParameterDataGridNameFilter = "Parameter LIKE '%{0}%'";
	}
}
