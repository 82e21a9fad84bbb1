/*
 * Groups string constants that name messages; each value is a key-like identifier rather than
 * sentence text, and because they are const their values are compiled into any code that reads
 * them.
 */
using System;

namespace SolneDor.VAConfigurationTool
{
	public static class Constants
	{
		public const String MessageConfigFileNotFound = "StringConfigFileNotFoundMessage";
		public const String MessageNoModuleFound =  "StringNoModuleFound";
		public const String StringUnknownType = "StringUnknownType";
		public const String StringConnectionAttemptProbablyFailed = "StringConnectionAttemptProbablyFailed";
		public const String StringCoreServerReachable = "StringCoreServerReachable";
		public const String StringConnectionSuccessful = "StringConnectionSuccessful";
		public const String MessageSaveSuccessful = "StringSaveChangesQuestion";
		public const String StringSaveChangesBeforeClosingQuestion = "StringSaveChangesBeforeClosingQuestion";
	}
}
