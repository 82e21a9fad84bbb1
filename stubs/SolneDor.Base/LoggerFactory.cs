// Stand-in for the maker's base library SolneDor.Base, which no registry serves: its one member
// that the VA configuration tool calls, handing on to log4net.
using System.IO;

using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace SolneDor.Base
{
	public static class LoggerFactory
	{
		/// <summary>
		/// Configures log4net from the XML file configFile when it exists, else logs to
		/// defaultLogFile.
		/// </summary>
		public static void InitFromFileOrDefault(string configFile, string defaultLogFile)
		{
			if (File.Exists(configFile)) {
				XmlConfigurator.Configure(new FileInfo(configFile));
				return;
			}
			FileAppender appender = new FileAppender();
			appender.File = defaultLogFile;
			appender.Layout = new PatternLayout("%date %-5level %logger - %message%newline");
			appender.ActivateOptions();
			BasicConfigurator.Configure(appender);
		}
	}
}
