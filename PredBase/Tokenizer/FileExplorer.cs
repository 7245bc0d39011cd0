/*
 * Gathers, one level deep, the subdirectories of a source directory and the files in it whose
 * extension is on a given list, for callers to read after Fill. Nothing recurses into subfolders,
 * and the lists are never cleared, so each further Fill appends every entry again.
 */
using System;
using System.Collections;
using System.IO;

namespace PredBase.Tokenizer
{
	public class FileExplorer
	{
		private ArrayList _extensions;
		private string _sourceDir;
		private ArrayList _folders;
		private ArrayList _files;


		public ArrayList Extensions
		{
			get {return _extensions;}
		}
		public string SourceDirectory
		{
			get {return _sourceDir;}
		}
		public ArrayList Folders
		{
			get {return _folders;}
		}
		public ArrayList Files
		{
			get {return _files;}
		}

		
		public FileExplorer(string SourceDirectory, ArrayList Extensions) 
		{
			_sourceDir = SourceDirectory;
			_extensions = Extensions;

			_folders = new ArrayList(); 
			_files = new ArrayList();
		}

		private void FillFileList() 
		{
			DirectoryInfo di = new DirectoryInfo(SourceDirectory);
			if (!di.Exists) 
			{
				throw new Exception("Source directory doesn't exist: " + SourceDirectory);
			}

			foreach (FileInfo fi in di.GetFiles()) 
			{
				if (CheckFile(fi.Extension)) 
				{
					_files.Add(fi);
				}
			}
		}

		private void FillDirectoryList() 
		{
			DirectoryInfo di = new DirectoryInfo(SourceDirectory);
			if (!di.Exists) 
			{
				throw new Exception("Source directory doesn't exist: " + SourceDirectory);
			}

			foreach (DirectoryInfo d in di.GetDirectories()) 
			{
				_folders.Add(d);
			}
		}

		private bool CheckFile(string strExtension)
		{
			bool ret = true;

			for (int i =0; i < _extensions.Count ; i++)
			{
				// FileInfo.Extension keeps the leading dot and only the file's side is lowercased,
				// so a list entry must look like ".c" to match.
				if(_extensions[i].ToString() == strExtension.ToLower())
				{
					ret = false;
				}
			}

			// ret stays true only when no entry matched, so the method returns true exactly when
			// one did.
			if(ret)
				return false;

			return true;
		}

			
		public void Fill() 
		{
			FillDirectoryList();
			FillFileList();
		}
	}
}
