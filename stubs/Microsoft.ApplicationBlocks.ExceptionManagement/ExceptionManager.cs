// Stand-in for Microsoft.ApplicationBlocks.ExceptionManagement.ExceptionManager, from a library
// that no package registry serves. Publish logs the exception (time, type, message, stack trace)
// to the application's log: standard error and ExceptionManagement.log in the system temp folder.
using System;
using System.IO;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
	public sealed class ExceptionManager
	{
		private ExceptionManager()
		{
		}

		public static void Publish(Exception exception)
		{
			string entry = DateTime.Now.ToString("s") + " " + exception.GetType().FullName + ": " + exception.Message + Environment.NewLine + exception.StackTrace + Environment.NewLine;
			Console.Error.Write(entry);
			try
			{
				File.AppendAllText(Path.Combine(Path.GetTempPath(), "ExceptionManagement.log"), entry);
			}
			catch (IOException)
			{
				// The entry is still on standard error.
			}
		}
	}
}
