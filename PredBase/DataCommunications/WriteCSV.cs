using System;
using System.Collections;
using System.IO;
using PredBase.Classes;


namespace PredBase.DataCommunications
{
	/// <summary>
	/// Writes CSV reports of levels and modules. Module rows can be filtered by risk level, and all
	/// three risk levels are printed by default. Every export creates or overwrites _fileName.
	/// </summary>
	public class WriteCSV
	{
		private string _fileName;
		private int _totalDepth;
		private ArrayList _columnList;
		private bool _printHighRiskModules;
		private bool _printMediumRiskModules;
		private bool _printLowRiskModules;

		public bool PrintHighRiskModules
		{
			get { return _printHighRiskModules; }
			set { _printHighRiskModules = value; }
		}

		public bool PrintMediumRiskModules
		{
			get { return _printMediumRiskModules; }
			set { _printMediumRiskModules = value; }
		}

		public bool PrintLowRiskModules
		{
			get { return _printLowRiskModules; }
			set { _printLowRiskModules = value; }
		}

		public WriteCSV(string filename)
		{
			_fileName = filename;
			_printHighRiskModules = true;
			_printMediumRiskModules = true;
			_printLowRiskModules = true;
		}

		public WriteCSV(string filename, bool PrintHighRiskModules, bool PrintMediumRiskModules, bool PrintLowRiskModules)
		{
			_fileName = filename;
			_printHighRiskModules = PrintHighRiskModules;
			_printMediumRiskModules = PrintMediumRiskModules;
			_printLowRiskModules = PrintLowRiskModules;
		}

		//for modules
		public bool ExportModules(ArrayList ColumnList, Level root)
		{
			CodeModule[] ModuleArray = (CodeModule[])(Level.GetAllModules(root)).ToArray( typeof(CodeModule) );

			return ExportModuleListView(ColumnList, root.Name, ModuleArray);
		}

		//for levels
		public bool ExportLevels(ArrayList ColumnList, Level root)
		{
			bool ret_val = true;
			StreamWriter sw = null;
			_totalDepth = root.CountDepth();
			_columnList = ColumnList;

			try
			{
				// Only IOException is caught and reported as false. Other failures, such as
				// UnauthorizedAccessException for a denied path, still propagate to the caller.
				sw = new StreamWriter( _fileName );
			}
			catch ( IOException )
			{
				ret_val = false;
			}
			
			if (ret_val)
			{
				WriteLevelHeader(sw);
				// _totalDepth must be set before this call, because every row is padded with "-"
				// up to that many level columns.
				WriteLevels(sw, root, 0, null);
				sw.Close();
			}
			
			return ret_val;
		}

		//overloaded for passing levels, and passing rootLevel name as the header
		public bool ExportLevelListView(ArrayList ColumnList, Level root)
		{
			bool ret_val = true;
			StreamWriter sw = null;
			_columnList = ColumnList;


			try
			{
				sw = new StreamWriter( _fileName );
			}
			catch ( IOException )
			{
				ret_val = false;
			}
			
			if (ret_val)
			{
				// write the column headers
				WriteColumnList(sw, true);
				sw.WriteLine();

				// Only the direct sublevels of root are listed, one row each. The root itself and
				// deeper levels are not written.
				foreach (Level l in root.SubLevels) 
				{
					WriteLevelInfo(sw, l, true);
					sw.WriteLine();
				}

				sw.Close();
			}
			
			return ret_val;
		}

		// overloaded for passing modules, and passing a level name, level is in a module list, so it should only
		// have 1 level.
		public bool ExportModuleListView(ArrayList ColumnList, string WorkSheetName, CodeModule[] Modules)
		{
			bool ret_val = true;
			StreamWriter sw = null;
			_columnList = ColumnList;

			try
			{
				sw = new StreamWriter( _fileName );
			}
			catch ( IOException )
			{
				ret_val = false;
			}
			
			if (ret_val)
			{
				// write the column headers
				WriteColumnList(sw, true);
				sw.WriteLine();

				foreach (CodeModule m in Modules) 
				{
					// Modules whose risk is not High, Medium or Low always pass the filter.
					if ( Validate(m.Risk) )
					{
						WriteModuleInfo(sw, m, true);
						sw.WriteLine();
					}
				}

				sw.Close();
			}
			
			return ret_val;
		}

		public bool WriteErrorImport(Level root)
		{
			bool ret_val = true;
			StreamWriter sw = null;

			try
			{
				sw = new StreamWriter( _fileName );
			}
			catch ( IOException )
			{
				ret_val = false;
			}
			
			if (ret_val)
			{
				// get a list of levels and what months they hold, and save this into the file.
				string records = root.GenerateErrorImportCSV();
				sw.Write( records );

				sw.Close();
			}
			
			return ret_val;
		}

		private void WriteModuleHeader(StreamWriter sw)
		{
			sw.Write("Project");

			for (int i = 1; i <= _totalDepth; i++)
			{
				sw.Write(",Level "+i);
			}

			sw.Write(","+MetricConstants.Filename);
			sw.Write(","+MetricConstants.ModuleName);

			sw.Write(","); // to start the metrics
			WriteColumnList(sw, false);

			sw.WriteLine();
		}

		private void WriteModules(StreamWriter sw, Level lev, int leadDepth, string lead)
		{
			if (lev.Modules.Count > 0)
			{
				foreach (CodeModule m1 in lev.Modules) 
				{
					if ( Validate(m1.Risk) )
					{
						WriteModule(sw, m1, leadDepth, lead, lev.Name);
					}
				}
			}

			string newlead;

			if (lev.SubLevels.Count > 0)
			{
				foreach (Level l in lev.SubLevels)
				{
					if (leadDepth > 0)
					{
						// At depth 0 the lead is just the level name, so the path never starts
						// with a comma. For example, root P with child A and grandchild B gives
						// the lead "P,A" for B's rows.
						newlead = lead+","+lev.Name;
					}
					else
					{
						newlead = lev.Name;
					}
					
					WriteModules(sw, l, leadDepth+1, newlead);
				}
			}
		}

		private void WriteModule(StreamWriter sw, CodeModule m, int leadDepth, string lead, string levelName)
		{
			WriteModulePath(sw, m, leadDepth, lead, levelName);
			
			sw.Write(","); // to start the metrics
			WriteModuleInfo(sw, m, false);
			sw.WriteLine();
		}

		// writes out the module pertinant info
		private void WriteModuleInfo(StreamWriter sw, CodeModule m, bool WriteNameColumn)
		{
			bool passedMetric = false;

			// iterate over all the metrics expected to be written out
			foreach (string NameOfMetric in _columnList)
			{
				// name columns are only written out when requested
				if ( NameOfMetric.Equals(MetricConstants.ModuleName) )
				{	
					if (WriteNameColumn)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						// Quotes inside names are not escaped, so a name containing a quote breaks
						// the CSV field.
						sw.Write("\""+m.Name+"\"");
						passedMetric = true;
					}
				}
				else if (NameOfMetric.Equals(MetricConstants.Filename))
				{
					if (WriteNameColumn)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						sw.Write("\""+m.FileName+"\"");
						passedMetric = true;
					}
				}
				else if (NameOfMetric.Equals(MetricConstants.LevelPath))
				{
					if (WriteNameColumn)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						sw.Write("\""+m.LevelPath+"\"");
						passedMetric = true;
					}
				}
				else
				{
					// if the name wasn't a name column, it must be a metric, so attempt
					// to write it out
					bool foundMetric = false;

					foreach (Metric metric in m.Metrics)
					{
						if ( metric.Name.Equals(NameOfMetric) )
						{
							// attempt to write out the single operatore
							if (passedMetric)
							{
								sw.Write(",");
							}
							// The value is formatted with the current culture, so a comma decimal
							// separator would split the value into two columns.
							sw.Write(metric.MetricValue.ToString());
							
							passedMetric = true;
							foundMetric = true;
							break;
						}
					}

					if (!foundMetric)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						sw.Write("-");
						passedMetric = true;
					}
				}
			}
		}

		private void WriteModulePath(StreamWriter sw, CodeModule m, int leadDepth, string lead, string levelName)
		{
			if (leadDepth > 0)
			{
				sw.Write(lead);
				sw.Write(",");
			}
			
			sw.Write(levelName);

			// Pads the rest of the level columns with "-". For example, with _totalDepth 3 and a
			// root row (leadDepth 0), the row gets three "-" cells, one for each of Level 1 to 3.
			for (int i = leadDepth+1; i <= _totalDepth; i++)
			{
				sw.Write(",-");
			}

			sw.Write(",\""+m.FileName+"\"");
			sw.Write(",\""+m.Name+"\"");
		}

		// for levels
		private void WriteLevelHeader(StreamWriter sw)
		{
			sw.Write("Project");

			for (int i = 1; i <= _totalDepth; i++)
			{
				sw.Write(",Level "+i);
			}

			sw.Write(","); // to start the metrics
			WriteColumnList(sw, false);

			sw.WriteLine();
		}

		// for levels
		private void WriteLevels(StreamWriter sw, Level lev, int leadDepth, string lead)
		{
			WriteLevel(sw, lev, leadDepth, lead);

			string newlead;

			if (lev.SubLevels.Count > 0)
			{
				foreach (Level l in lev.SubLevels)
				{
					if (leadDepth > 0)
					{
						newlead = lead+","+lev.Name;
					}
					else
					{
						newlead = lev.Name;
					}
					
					WriteLevels(sw, l, leadDepth+1, newlead);
				}
			}
		}

		// for levels
		private void WriteLevel(StreamWriter sw, Level lev, int leadDepth, string lead)
		{
			WriteLevelPath(sw, lev, leadDepth, lead);
			
			sw.Write(","); // to start the metrics
			WriteLevelInfo(sw, lev, false);
			sw.WriteLine();
		}

		// for levels
		private void WriteLevelPath(StreamWriter sw, Level lev, int leadDepth, string lead)
		{
			if (leadDepth > 0)
			{
				sw.Write(lead);
				sw.Write(",");
			}
			
			sw.Write(lev.Name);

			for (int i = leadDepth+1; i <= _totalDepth; i++)
			{
				sw.Write(",-");
			}
		}

		// for levels
		private void WriteLevelInfo(StreamWriter sw, Level lev, bool WriteNameColumn)
		{
			bool passedMetric = false;

			// iterate over all the metrics expected to be written out
			foreach (string NameOfMetric in _columnList)
			{
				// the name columns are only written out when requested, as in WriteColumnList
				if ( NameOfMetric.Equals(MetricConstants.LevelName) == false && (WriteNameColumn || !(NameOfMetric.Equals(MetricConstants.ModuleName) || NameOfMetric.Equals(MetricConstants.Filename))) ) 
				{	
					// if the name wasn't the level name, it must be a metric, so attempt
					// to write it out
					bool foundMetric = false;

					foreach (Metric metric in lev.Metrics)
					{
						if ( metric.Name.Equals(NameOfMetric) )
						{
							// attempt to write out the single operatore
							if (passedMetric)
							{
								sw.Write(",");
							}
							sw.Write(metric.MetricValue.ToString());
							
							passedMetric = true;
							foundMetric = true;
							break;
						}
					}

					if (foundMetric == false)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						sw.Write("-");
						passedMetric = true;
					}
				}
				else
				{
					if (WriteNameColumn)
					{
						if (passedMetric)
						{
							sw.Write(",");
						}
						sw.Write(lev.Name);
						passedMetric = true;
					}
				}
			}
		}

		private bool Validate(int RiskLevel)
		{
			bool Ret_Val = true;

			if (RiskLevel == (int)RiskLevels.RiskLevel.High)
			{
				if (_printHighRiskModules == false)
				{
					// no high risk modules were to be printed, so the ret_val is false
					Ret_Val = false;
				}
			}
			else if (RiskLevel == (int)RiskLevels.RiskLevel.Medium)
			{
				if (_printMediumRiskModules == false)
				{
					// no medium risk modules were to be printed, so the ret_val is false
					Ret_Val = false;
				}
			}
			else if (RiskLevel == (int)RiskLevels.RiskLevel.Low)
			{
				if (_printLowRiskModules == false)
				{
					// no low risk modules were to be printed, so the ret_val is false
					Ret_Val = false;
				}
			}

			return Ret_Val;
		}


		/// <summary>
		/// In the header, LevelPath is not treated as a name column, so it is always written.
		/// WriteModuleInfo writes it only when WriteNameColumn is true, and WriteLevelInfo treats
		/// it as a metric.
		/// </summary>
		private void WriteColumnList(StreamWriter sw, bool WriteNameColumn)
		{
			bool passedColumn = false;

			foreach (string colname in _columnList)
			{
				// check to see if this is a name column
				if ( (colname.Equals(MetricConstants.ModuleName)) || (colname.Equals(MetricConstants.LevelName)) || (colname.Equals(MetricConstants.Filename)) )
				{
					if (WriteNameColumn)
					{
						if (passedColumn)
						{
							sw.Write(",");
						}

						sw.Write(colname);
						passedColumn = true;
					}
				}
				else
				{
					// if the entry wasnt a name column, then always write it
					if (passedColumn)
					{
						sw.Write(",");
					}

					sw.Write(colname);
					passedColumn = true;
				}
			}
		}
	}
}
