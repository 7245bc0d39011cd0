using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace PredBase.DataCommunications
{
	/// <summary>
	/// Reads entries from the zip archive at a path. Each read opens the file again and scans
	/// forward from the first entry.
	/// </summary>
	public class ReadZip
	{
		private String _Location;
		/// <summary>
		/// The project is the first entry whose name contains ".xml" anywhere in it, not
		/// necessarily at the end.
		/// </summary>
		private const string ProjectNameSearch = ".xml";

		public ReadZip(string Location)
		{
			_Location = Location;
		}

		public MemoryStream ReadProject()
		{
			ZipInputStream zipStream = Open();
			MemoryStream ms = null;

			// The archive is closed even when a damaged one makes Seek or Read throw.
			try
			{
				// If no entry matches, Seek leaves the stream past the last entry and Read returns
				// an empty stream, not null. An empty project stream then fails to load as XML.
				zipStream = Seek(zipStream, ProjectNameSearch);

				if (zipStream.CanRead)
				{
					ms = Read(zipStream);
				}
			}
			finally
			{
				zipStream.Close();
			}

			return ms;
		}

		public string ReadCodeFile(int CodeFile)
		{
			string ret_val = null;
			ZipInputStream zipStream = Open();
			MemoryStream codeMemStream = null;

			try
			{
				// Code files are found by a substring match. For example, CodeFile 1 gives
				// "c1.txt", which also matches an entry named "abc1.txt".
				zipStream = Seek(zipStream, "c"+(CodeFile.ToString())+".txt");

				if (zipStream.CanRead)
				{
					codeMemStream = Read(zipStream);
				}

				// make sure that the file was read in okay
				if (codeMemStream != null)
				{
					StreamReader sr = new StreamReader(codeMemStream);
					ret_val = sr.ReadToEnd();
				}
			}
			finally
			{
				// close up the zip file, also when a damaged one makes Seek or Read throw
				zipStream.Close();
			}

			return ret_val;
		}

		private ZipInputStream Open()
		{
			return new ZipInputStream( File.OpenRead(_Location) );
		}

		private MemoryStream Read(ZipInputStream zipStream) 
		{
			MemoryStream returnStream = new MemoryStream();
			int size = 2048;
			byte[] data = new byte[2048];

			// Read the data from the file into a memory stream to send back out
			while(true)
			{
				size = zipStream.Read(data, 0, data.Length);
				if (size > 0) {
					returnStream.Write(data, 0, size);
				} else {
					break;
				}
			}

			// The position is reset to 0 so the caller can read from the start.
			returnStream.Seek(0, SeekOrigin.Begin);

			return returnStream;
		}

		private ZipInputStream Seek(ZipInputStream zipStream, string SearchString) 
		{
			ZipEntry TempEntry;

			while ( (TempEntry = zipStream.GetNextEntry() ) != null) {
				if (TempEntry.Name.IndexOf(SearchString, 0) >= 0) 
				{
					break;
				}
			}

			return zipStream;
		}
	}
}
