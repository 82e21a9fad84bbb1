using System;

namespace SolneDor.VAConfigurationTool
{
	/// <summary>
	/// Each value must match a resource name in VAConfigurationTool_Resource exactly, since lookups
	/// by key return null for unknown names.
	/// </summary>
	public static class Constants
	{
		public const String MessageConfigFileNotFound = "StringConfigFileNotFoundMessage";
		public const String MessageNoModuleFound =  "StringNoModuleFound";
		public const String StringUnknownType = "StringUnknownType";
		public const String StringConnectionAttemptProbablyFailed = "StringConnectionAttemptProbablyFailed";
		public const String StringCoreServerReachable = "StringCoreServerReachable";
		public const String StringConnectionSuccessful = "StringConnectionSuccessful";
		/// <summary>
		/// Resource text for this key reports a successful save, not a question.
		/// </summary>
		public const String StringSaveChangesQuestion = "StringSaveChangesQuestion";
		public const String StringSaveChangesBeforeClosingQuestion = "StringSaveChangesBeforeClosingQuestion";
	}
}
