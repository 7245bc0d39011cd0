using System;
using System.Collections;
using System.Windows.Forms;

using PredBase.DataCommunications;
using PredBase.Classes;
using PredBase.Exceptions;

namespace PredBase.Tokenizer
{
	/// <summary>
	/// Walks a C source tree, turns each file into modules, stores their code in a temporary zip
	/// and rolls metric totals up into one Level per folder that contains modules.
	/// </summary>
	public class MainTokenizer
	{
		// member fields
		private string _currentFile;
		private int _totalFiles;
		private Level _Levels;
		private string _sourceDir;
		private double _percentDone;
		private int _numFilesProcessed;
		private int _numModulesProcessed;
		private bool _cancelled;
		private double _totalLOC;
		private bool _LocCapExceeded;
		private bool _ModuleCapExceeded;
		private bool _paused;
		private string _TemporaryCodeZip;
		private WriteZip _myZip;
		private ArrayList _errors;
		private int _absoluteModuleCount;

		// access methods
		public bool LocCapExceeded{
			get{
				return _LocCapExceeded;
			}
		}
		public bool ModuleCapExceeded{
			get{
				return _ModuleCapExceeded;
			}
		}
		public Level Levels{
			get{
				return _Levels;
			}
		}
		public string CurrentFile{
			get{
				return _currentFile;
			}
		}
		/// <summary>
		/// Truncated, so 99.9 reports 99; it only reaches 100 once every counted file has been
		/// processed.
		/// </summary>
		public int PercentDone{
			get{
				return (int)Math.Floor(_percentDone);
			}
		}
		public bool Cancelled{
			get{
				return _cancelled;
			}
		}
		public bool isPaused{
			get {
				return _paused;
			}
		}
		public ArrayList Errors{
			get{
				return _errors;
			}
		}

		public MainTokenizer(string projectName, string sourceDir, string TemporaryCodeZip)
		{
			_sourceDir = sourceDir;
			_Levels = new Level(0,projectName, sourceDir,"");
			_currentFile = "";
			_totalFiles = 0;
			// Counts matching files in the whole tree once, up front, so PercentDone has a fixed
			// denominator; an empty tree leaves it at zero.
			countTotalFiles(null);
			_numModulesProcessed = 0;
			_errors = new ArrayList();
			_cancelled = false;
			_TemporaryCodeZip = TemporaryCodeZip;
		}

		// other methods
		public void Process()
		{
			_cancelled = false;
			_numFilesProcessed = 0;
			_totalLOC = 0;
			// The zip is opened on every run and closed at the end even when cancelled or stopped by
			// an error, so modules written before a cancel are kept.
			_myZip = new WriteZip(_TemporaryCodeZip); 
			try
			{
				Process(this._Levels, this._sourceDir);
				if(!_cancelled)
				{
					if(_LocCapExceeded )
					{
						// The paused flag is held only while the warning box is open.
						_paused = true;
						MessageBox.Show("You exceeded your lines of code limitation of: " + Classes.ProgramConstants.LOCCap + 
							"\nNo further source files will be processed." ,"LOC Limit Exceeded",
							MessageBoxButtons.OK,MessageBoxIcon.Warning);
						_paused = false;
					}
					if(_ModuleCapExceeded)
					{
						_paused = true;
						MessageBox.Show("You exceeded the module limit of: "+ Classes.ProgramConstants.ModuleCap+"\nNo more modules will be analyzed.  Split your project into smaller subsets in order to analyze it fully",
							"Module Cap Exceeded",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						_paused = false;
					}
				}	
			}
			finally
			{
				// close the zipfile
				if(_myZip != null)
				{
					_myZip.CloseZip();
				}
			}
		}
		public void Abort()
		{
			_cancelled = true;
		}
		private void countTotalFiles(string dir)
		{
			FileExplorer myExplorer;
			
			if(dir == null)
				myExplorer = new FileExplorer(_sourceDir, new System.Collections.ArrayList(Tokenizer.CTokenizer.Extensions.CExtensions));
			else
				myExplorer = new FileExplorer(dir, new System.Collections.ArrayList(Tokenizer.CTokenizer.Extensions.CExtensions));
			myExplorer.Fill();
			
			_totalFiles += myExplorer.Files.Count;
			
			foreach (System.IO.DirectoryInfo d in myExplorer.Folders)
			{
				countTotalFiles(d.FullName);
			}
		}
		/// <summary>
		/// Fills level l from dir and its subfolders; it adds the five level metrics only when not
		/// cancelled, so a cancelled level has none.
		/// </summary>
		private void Process(Level l, string dir)
		{
			double locAccumulator = 0;
			double complexityAccumulator = 0;
			double extCallsAccumulator = 0;
			int numLSubAccumulator = 0; // accumulates the number SubLevels
			int numLModAccumulator = 0; // accumulates the number of CodeModules

			FileExplorer myExplorer = new FileExplorer(dir, new System.Collections.ArrayList(Tokenizer.CTokenizer.Extensions.CExtensions));
			myExplorer.Fill();

			// This loops creates the codeModules for the aggregate level currently being processed
			foreach(System.IO.FileInfo f in myExplorer.Files)
			{				
				// exit when the user hits cancel
				if(_cancelled)
				{
					break;
				}
				// process each file into modules
				Tokenizer.CTokenizer.FileParser myParser = new CTokenizer.FileParser(f);
				_currentFile = f.FullName;
				try
				{
					// An EOFException is logged and not rethrown; whatever modules the parser
					// built before it are still processed.
					myParser.ParseFile();
				}
				catch(EOFException er)
				{
					_errors.Add(new TokenizerError(_currentFile, er.Message));
				}

				// loop through each generated module
				foreach(ModuleInfo m in myParser.ModuleList)
				{
					if(_cancelled)
					{
						break;
					}
					Tokenizer.CTokenizer.ModuleParser modParser = new CTokenizer.ModuleParser(m);
					// The counter is post-incremented, so module ids start at 0 and stay unique
					// across the whole tree.
					CodeModule moduleHolder = modParser.Process(_numModulesProcessed++, l.ChildPath);

					// write the module to the temporary zip file
					_myZip.WriteModule(moduleHolder.CodeFile, m.Data); 
					// add the module to the level
					l.AddModule(moduleHolder);
					_absoluteModuleCount++;
					
					//accumulate total loc, c and ext calls
					foreach(Metric met in moduleHolder.Metrics)
					{
						if(_cancelled)
						{
							break;
						}
						if(met.Name.Equals(MetricConstants.CyclomaticComplexity))
						{
							complexityAccumulator += met.MetricValue;
						}
						else if(met.Name.Equals(MetricConstants.Loc))
						{
							locAccumulator += met.MetricValue;
							_totalLOC += met.MetricValue;
						}
						else if(met.Name.Equals(MetricConstants.ExternalCalls))
						{
							extCallsAccumulator += met.MetricValue;
						}
					}
					if(!_cancelled)
					{
						numLModAccumulator++;
						// A cap of zero or less turns the check off; the check is strict, so
						// reaching the cap exactly is allowed.
						if(ProgramConstants.LOCCap > 0 && _totalLOC > ProgramConstants.LOCCap)
						{
							_LocCapExceeded = true;
							// The module that crossed the cap is already zipped and added to the
							// level, so totals may go past the cap.
							break;
						}
						if(ProgramConstants.ModuleCap > 0 && _absoluteModuleCount > ProgramConstants.ModuleCap)
						{
							_ModuleCapExceeded = true;
							break;
						}
					}
				}
				if(!_cancelled)
				{
					_numFilesProcessed += 1;
					// Example: 3 of 12 files gives 25.
					_percentDone = (double)_numFilesProcessed/(double)_totalFiles * 100;
					//pause to give the GUI time to do refresh!!
					if(_LocCapExceeded || _ModuleCapExceeded)
						break;
					System.Threading.Thread.Sleep(5);
				}
			}
			if(!_cancelled)
			{
				// This loop creates the levels for all the folders in the FileExplorer (folders are levels!)
				if(!_LocCapExceeded && !_ModuleCapExceeded)
				{
					foreach(System.IO.DirectoryInfo d in myExplorer.Folders)
					{
						// A child level is one deeper than its parent and takes the parent's
						// ChildPath.
						Level holderLevel = new Level(l.Id +1, d.Name, d.FullName, l.ChildPath);

						Process(holderLevel,d.FullName);
						// Folders that yield no modules at any depth are dropped from the tree.
						if(holderLevel.SubLevels.Count > 0 || holderLevel.Modules.Count > 0)
						{
							l.AddSubLevel(holderLevel);
							numLSubAccumulator++;

							// loop through each metric in holderLevel
							// if its a program type metric accumulate it in this level
							foreach(Metric met in holderLevel.Metrics)
							{
								// The child's totals already include its own subfolders, so adding
								// them here makes every level hold totals for its whole subtree.
								if(met.Name.Equals(MetricConstants.LNumberOfModules))
								{
									// count sub modules in this level
									numLModAccumulator += (int)met.MetricValue;
								}
								else if(met.Name.Equals(MetricConstants.LNumberOfSubLevels))
								{
									// count sublevels in this level
									numLSubAccumulator += (int)met.MetricValue;
								}
								else if(met.Name.Equals(MetricConstants.LTotalLinesOfCode))
								{
									// acc tot loc for this lv
									locAccumulator += met.MetricValue;
								}
								else if(met.Name.Equals(MetricConstants.LTotalVg))
								{
									// acc tot vg for level
									complexityAccumulator += met.MetricValue;
								}
								else if(met.Name.Equals(MetricConstants.LTotalExtCalls))
								{
									// acc ext cals for level
									extCallsAccumulator += met.MetricValue;
								}
							}
						}
						// A cap hit deep in the tree stops every enclosing folder loop too; the
						// partial totals are still recorded below.
						if(_LocCapExceeded || _ModuleCapExceeded)
							break;
					}
				}
				l.AddMetric(MetricConstants.LNumberOfModules, numLModAccumulator);
				l.AddMetric(MetricConstants.LNumberOfSubLevels, numLSubAccumulator);
				l.AddMetric(MetricConstants.LTotalLinesOfCode, locAccumulator);
				l.AddMetric(MetricConstants.LTotalVg, complexityAccumulator);
				l.AddMetric(MetricConstants.LTotalExtCalls, extCallsAccumulator);
			}
		}
	}
}
