// The language tokens and default (English) texts of the worker calendar's messages (clsCalendar).
namespace Common
{
	/// <summary>
	/// Each text comes as a pair: the plain name is the language token, and the _1 constant is its
	/// English default.
	/// </summary>
	public static class Common
	{
		public const string Error = "common.error";
		public const string Error_1 = "Error";
	}

	/// <summary>
	/// The pairs run in order: CommunicationError with _1, _2 with _3, and _4 with _5. The
	/// unsuffixed and even-suffixed names are tokens and the odd ones are defaults, each default
	/// holding a % mark.
	/// </summary>
	public static class MainForm
	{
		public const string CommunicationError = "mainform.communicationerror";
		public const string CommunicationError_1 = "Unable to communicate with the % server.";
		public const string CommunicationError_2 = "mainform.communicationerror.status";
		public const string CommunicationError_3 = "The server answered: %";
		public const string CommunicationError_4 = "mainform.communicationerror.help";
		public const string CommunicationError_5 = "Please check this computer's internet connection and try again, or contact % support.";
	}

	public static class Tacho
	{
		public static class MemLink
		{
			public const string WasDeleted = "tacho.memlink.wasdeleted";
			public const string WasDeleted_1 = "This worker has been deleted.";
		}

		public static class MemDetails
		{
			public const string MaxWorkersHaveBeenOpened = "tacho.memdetails.maxworkers";
			/// <summary>
			/// The % in this default is a slot, and nothing here fills it.
			/// </summary>
			public const string MaxWorkersHaveBeenOpened_1 = "% worker calendars are open already.";
			public const string ToContinueYouMust = "tacho.memdetails.tocontinue";
			public const string ToContinueYouMust_1 = "To continue you must close one of them.";
		}
	}
}
