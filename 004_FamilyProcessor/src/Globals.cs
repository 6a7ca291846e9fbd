namespace FamilyProcessor
{
	/// <summary>
	/// Texts shared by the log view and the result window. The indicators are the words the
	/// processor writes into its log after each command.
	/// </summary>
	internal static class Globals
	{
		public const string EXECUTION_MESSAGE = "Execution";
		public const string EXECUTION_SUCCESSFUL_MESSAGE = "The actions were executed.";
		public const string SUCCESSFUL_ACTION_INDICATOR = "successfully executed";
		public const string FAILED_ACTION_INDICATOR = "Execution failed";
	}
}
