using System;
using System.IO;

namespace PredBase.Classes
{
	/// <summary>
	/// Where the program keeps its files: the per-user configuration folder, the two temporary
	/// files of the open project, and the help file.
	/// </summary>
	public class SystemConfiguration
	{
		private static readonly string _ProgramFolder = "Predictive Eval";

		/// <summary>
		/// The per-user folder that holds config.xml.
		/// </summary>
		public static string ConfigDirectoryPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _ProgramFolder); }
		}

		/// <summary>
		/// The working code zip of a new project, read by View until the project is saved.
		/// </summary>
		public static string TemporaryCodeZip
		{
			get { return Path.Combine(Path.GetTempPath(), "PredictiveCode.zip"); }
		}

		/// <summary>
		/// The file a save is staged in before it is copied over the project file.
		/// </summary>
		public static string TemporarySaveFile
		{
			get { return Path.Combine(Path.GetTempPath(), "PredictiveSave.pre"); }
		}

		/// <summary>
		/// The help page beside the program.
		/// </summary>
		public static string HelpFile
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PredictiveHelp.htm"); }
		}
	}
}
