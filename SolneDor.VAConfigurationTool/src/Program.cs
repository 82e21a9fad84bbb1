/*
 * Starts the tool: takes an optional language from the command line, sets up logging relative to
 * the executable's folder, then runs the main form with that culture.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using SolneDor.Base;

namespace SolneDor.VAConfigurationTool
{
	public static class Program
	{
		public static String Culture = "";

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if (args.Length > 0)
			{
				foreach (String arg in args)
				{
					if (arg.ToLower().StartsWith("-l:"))
					{
						String[] keyVal = arg.Split(':');
						// An argument such as "-l:a:b" splits into three parts and is skipped, and
						// a later valid option overrides an earlier one.
						if (keyVal.Length == 2)
						{
							Culture = keyVal[1];
						}
					}
				}
			}

			String root = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
			LoggerFactory.InitFromFileOrDefault(new FileInfo(String.Format("{0}\\..\\conf\\va_admin.log4net.xml", root)).FullName, String.Format("{0}\\..\\log\\VA_ADMIN.log", root));

			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new VaConfigurationToolForm(Culture));
		}
	}
}
