/*
 * Models a node in a tree of levels, each holding code modules and child levels, and rolls module
 * results up the tree. CalculateRisk and CalculateRiskForErrorTrend rate every module under a
 * node, recursing into child levels first. They store the counts of High and Medium modules as the
 * node's total metrics, which parents read back and GetRiskLevel uses. CalculateErrorStats sums
 * error counts the same way. GetAllModules flattens the tree for the CSV export and for
 * RemoveAllErrors.
 */
using System;
using System.Collections;

namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for Level.
	/// </summary>
	public class Level
	{
		private int _id;
		private string _name;
		private string _filepath;
		private ArrayList _subLevels;
		private ArrayList _modules;
		private ArrayList _metrics;
		private int _risk;
		private bool _IgnoreTag;
		private string _LevelPath;

		public ArrayList Metrics
		{
			get{ return _metrics; }
		}

		public int Id
		{
			get{ return _id; }
		}

		public string Name
		{
			get{ return _name; }
		}

		public string FilePath
		{
			get{ return _filepath; }
		}

		public ArrayList SubLevels
		{
			get{ return _subLevels; }
		}

		public ArrayList Modules
		{
			get{ return _modules; }
		}

		public int Risk
		{
			get{ return _risk; }
		}

		public bool IgnoreTag
		{
			get{ return _IgnoreTag; }
			set{ _IgnoreTag = value; }
		}

		public string LevelPath
		{
			get{ return _LevelPath; }
		}

		/// <summary>
		/// Path handed to this level's children: a root, whose LevelPath is empty, yields /;
		/// otherwise LevelPath /src/ and name io yield /src/io/.
		/// </summary>
		public string ChildPath
		{
			get
			{
				if(_LevelPath == "")
				{
					return "/";
				}
				return _LevelPath + _name + "/";
			}
		}

		public Level(int id, string name, string FilePath, string LevelPath)
		{
			_id = id;
			_name = name;
			_filepath = FilePath;
			_subLevels = new ArrayList();
			_modules = new ArrayList();
			_metrics = new ArrayList();
			_IgnoreTag = false;
			_LevelPath = LevelPath;
		}

		public Level(int id, string name, string FilePath, string LevelPath, bool Ignore)
		{
			_id = id;
			_name = name;
			_filepath = FilePath;
			_subLevels = new ArrayList();
			_modules = new ArrayList();
			_metrics = new ArrayList();
			_IgnoreTag = Ignore;
			_LevelPath = LevelPath;
		}

		/// <summary>
		/// Stores the passed list itself rather than a copy, so later AddSubLevel calls also change
		/// the caller's list.
		/// </summary>
		public Level(int id, string name, string FilePath, string LevelPath, ArrayList SubLevels)
		{
			_id = id;
			_name = name;
			_filepath = FilePath;
			_subLevels = SubLevels;
			_modules = new ArrayList();
			_metrics = new ArrayList();
			_IgnoreTag = false;
			_LevelPath = LevelPath;
		}

		public void AddSubLevel(Level localLevel)
		{
			_subLevels.Add(localLevel);
		}

		public void AddSubLevel(int id, string name, string filePath, string LevelPath)
		{
			AddSubLevel(new Level(id, name, filePath, LevelPath));
		}

		public void AddModule(CodeModule m)
		{
			_modules.Add(m);
		}

		public void AddMetric(Metric m)
		{
			_metrics.Add(m);
		}

		public void AddMetric(string name, double metricValue)
		{
			AddMetric(new Metric(name,metricValue));
		}

		/// <summary>
		/// Reads the totals left by the last risk calculation. Any High module count above 0 gives
		/// High at once, and a Medium count above 0 gives Medium. With neither, or before any
		/// calculation, the result is Low.
		/// </summary>
		public int GetRiskLevel()
		{
			int risk = (int)RiskLevels.RiskLevel.Low;
			foreach(Metric m in _metrics)
			{
				if(m.Name == MetricConstants.LTotalHighModules)
				{
					if(m.MetricValue > 0)
					{
						risk = (int)RiskLevels.RiskLevel.High;
						break;
					}
				}
				else if(m.Name == MetricConstants.LTotalMediumModules)
				{
					if(m.MetricValue > 0)
					{
						risk = (int)RiskLevels.RiskLevel.Medium;
					}
				}
			}
			return risk;
		}

		public int CountDepth()
		{
			return CountDepth(this);
		}

		/// <summary>
		/// Ratings come from each module's own CalculateRisk plus the totals each child writes
		/// after its recursive call, so ch and cm count High and Medium modules in the whole
		/// subtree; e.g. one High module here and a child reporting 2 gives ch 3 and High risk.
		/// </summary>
		public void CalculateRisk(Threshold[] Thresholds)
		{
			double ch = 0;
			double cm = 0;
			int mRisk;

			foreach(CodeModule m in _modules)
			{
				mRisk = m.CalculateRisk(Thresholds);
				if(mRisk == (int)RiskLevels.RiskLevel.High)
				{
					ch = ch + 1;
				}
				else if(mRisk == (int)RiskLevels.RiskLevel.Medium)
				{
					cm = cm + 1;
				}
			}

			foreach(Level l in _subLevels)
			{
				//calculate its risk
				l.CalculateRisk(Thresholds);
				foreach(Metric m in l.Metrics)
				{
					if(m.Name.Equals(MetricConstants.LTotalHighModules))
					{
						ch += m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.LTotalMediumModules))
					{
						cm += m.MetricValue;
					}
				}
			}

			// Old totals go before new ones are added, so GetRiskLevel and parent levels find a
			// single pair; removal waits until after the loop because an ArrayList cannot be
			// changed while it is being enumerated.
			ArrayList toRemove = new ArrayList();
			foreach(Metric m in _metrics)
			{
				if(m.Name.Equals(MetricConstants.LTotalHighModules) || 
				   m.Name.Equals(MetricConstants.LTotalMediumModules)
					)
				{
					toRemove.Add(m);
				}
			}

			foreach(Metric m in toRemove)
			{
				this._metrics.Remove(m);
			}

			_metrics.Add(new Metric(MetricConstants.LTotalHighModules,	ch));
			_metrics.Add(new Metric(MetricConstants.LTotalMediumModules,cm));

			if(ch > 0)
			{
				_risk = (int)RiskLevels.RiskLevel.High;
			}
			else if(cm > 0)
			{
				_risk = (int)RiskLevels.RiskLevel.Medium;
			}
			else
			{
				_risk = (int)RiskLevels.RiskLevel.Low;
			}
          
		}

		/// <summary>
		/// Same roll-up as CalculateRisk but rates modules by error trend. It writes the same two
		/// total metrics, so whichever calculation ran last is what GetRiskLevel and the parent
		/// levels see. Modules need their error stats computed first.
		/// </summary>
		public void CalculateRiskForErrorTrend(ErrorTrendThreshold.DevelopmentCycles DevCycle)
		{
			double ch = 0;
			double cm = 0;
			int mRisk;

			foreach(CodeModule m in _modules)
			{
				mRisk = m.CalculateRiskForErrorTrend(DevCycle);
				if(mRisk == (int)RiskLevels.RiskLevel.High)
				{
					ch = ch + 1;
				}
				else if(mRisk == (int)RiskLevels.RiskLevel.Medium)
				{
					cm = cm + 1;
				}
			}

			foreach(Level l in _subLevels)
			{
				l.CalculateRiskForErrorTrend(DevCycle);
				foreach(Metric m in l.Metrics)
				{
					if(m.Name.Equals(MetricConstants.LTotalHighModules))
					{
						ch += m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.LTotalMediumModules))
					{
						cm += m.MetricValue;
					}
				}
			}

			ArrayList toRemove = new ArrayList();
			foreach(Metric m in _metrics)
			{
				if(m.Name.Equals(MetricConstants.LTotalHighModules) || 
				   m.Name.Equals(MetricConstants.LTotalMediumModules)
					)
				{
					toRemove.Add(m);
				}
			}

			foreach(Metric m in toRemove)
			{
				this._metrics.Remove(m);
			}

			_metrics.Add(new Metric(MetricConstants.LTotalHighModules,	ch));
			_metrics.Add(new Metric(MetricConstants.LTotalMediumModules,cm));

			if(ch > 0)
			{
				_risk = (int)RiskLevels.RiskLevel.High;
			}
			else if(cm > 0)
			{
				_risk = (int)RiskLevels.RiskLevel.Medium;
			}
			else
			{
				_risk = (int)RiskLevels.RiskLevel.Low;
			}
		}

		/// <summary>
		/// Rebuilds each module's error metrics from its error dates, recurses into the children,
		/// and sums both into this level's total and four window counts, replacing any earlier
		/// ones; a level with no modules or children gets all zeros.
		/// </summary>
		public void CalculateErrorStats()
		{
			int err3  = 0;
			int err6  = 0;
			int err12 = 0;
			int err24 = 0;
			int total = 0;

			ArrayList toRemove = new ArrayList();
			foreach(Metric m in _metrics)
			{
				if(
					m.Name.Equals(MetricConstants.NumberOfErrors) || 
					m.Name.Equals(MetricConstants.NumberOfErrorsIn3Months) || 
					m.Name.Equals(MetricConstants.NumberOfErrorsIn6Months) || 
					m.Name.Equals(MetricConstants.NumberOfErrorsIn12Months) || 
					m.Name.Equals(MetricConstants.NumberOfErrorsIn24Months) 
				  )
				
				{
					toRemove.Add(m);
				}
			}
			
			foreach(Metric m in toRemove)
			{
				this._metrics.Remove(m);
			}



			/*gather error metrics */
			foreach(CodeModule m in _modules)
			{
				m.CalculateErrorStats();
				foreach(Metric metric in m.Metrics)
				{
					if(metric.Name.Equals(MetricConstants.NumberOfErrors))
					{
						total += (int)metric.MetricValue;
					}
					else if(metric.Name.Equals(MetricConstants.NumberOfErrorsIn3Months))
					{
						err3 = err3 + (int)metric.MetricValue;
					}
					else if(metric.Name.Equals(MetricConstants.NumberOfErrorsIn6Months))
					{
						err6 += (int)metric.MetricValue;
					}
					else if(metric.Name.Equals(MetricConstants.NumberOfErrorsIn12Months))
					{
						err12 += (int)metric.MetricValue;
					}
					else if(metric.Name.Equals(MetricConstants.NumberOfErrorsIn24Months))
					{
						err24 += (int)metric.MetricValue;
					}
				}
			}

			foreach(Level l in _subLevels)
			{
				l.CalculateErrorStats();
				foreach(Metric m in l.Metrics)
				{
					if(m.Name.Equals(MetricConstants.NumberOfErrors))
					{
						total += (int)m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn3Months))
					{
						err3 = err3 + (int)m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn6Months))
					{
						err6 += (int)m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn12Months))
					{
						err12 += (int)m.MetricValue;
					}
					else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn24Months))
					{
						err24 += (int)m.MetricValue;
					}
				}
			}
			
			this._metrics.Add(new Metric(MetricConstants.NumberOfErrors,total));
			this._metrics.Add(new Metric(MetricConstants.NumberOfErrorsIn3Months, err3));
			this._metrics.Add(new Metric(MetricConstants.NumberOfErrorsIn6Months, err6));
			this._metrics.Add(new Metric(MetricConstants.NumberOfErrorsIn12Months, err12));
			this._metrics.Add(new Metric(MetricConstants.NumberOfErrorsIn24Months, err24));
		
		}

		/// <summary>
		/// Writes a five-column header, then one row per module in the subtree with level path,
		/// file name and the module name in quotes, so a comma in the name stays in one field.
		/// </summary>
		public string GenerateErrorImportCSV()
		{
			string tmp = "";
			tmp += "Level Path,File Name,Module Name,Number Of Errors,Date";
			tmp += Environment.NewLine;
			
			ArrayList modules = GetAllModules(this);
			foreach(CodeModule c in modules)
			{
				tmp += c.LevelPath + ",";
				tmp += c.FileName + ",";
				tmp += "\"" + c.Name + "\"";
				tmp += Environment.NewLine;
			}
			return tmp;
		}

		public void RemoveAllErrors()
		{
			ArrayList mods = Level.GetAllModules(this);
			foreach(CodeModule m in mods)
			{
				m.RemoveAllErrors();
			}
		}

		// This will return the max number of levels below this node
		private int CountDepth(Level lev)
		{
			// A leaf gives 0, and each child adds one to its own depth, with the largest kept; a
			// level with one leaf child and one child that has a leaf child gives 2.
			int num = 0;
			if(lev.SubLevels.Count > 0)
			{
				int tempnum;
				foreach(Level child in lev.SubLevels)
				{
					tempnum = CountDepth(child) + 1;
					if(tempnum > num)
					{
						num = tempnum;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Collects this level's modules first, then each child's subtree in order, giving a
		/// depth-first list.
		/// </summary>
		public static System.Collections.ArrayList GetAllModules(Level StartingLevel)
		{
			ArrayList currentModules = new ArrayList();
			foreach(CodeModule c in StartingLevel.Modules)
			{
				currentModules.Add(c);
			}

			foreach(Level l in StartingLevel.SubLevels)
			{
				ArrayList childModules = GetAllModules(l);
				foreach(CodeModule c in childModules)
				{
					currentModules.Add(c);
				}
			}
			return currentModules;
		}
	}
}
