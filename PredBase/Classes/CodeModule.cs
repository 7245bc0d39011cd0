/*
 * Holds one source module's metrics and dated error records and turns them into a risk rating.
 * AddMetric and AddError fill the two lists. CalculateErrorStats rewrites the error-count metrics
 * from the error dates, and CalculateRiskForErrorTrend then rates the module from those counts.
 * CalculateRisk instead rates it from all metrics against a threshold table. Both rating methods
 * store their result in the one risk field that Risk reports, so the later call wins.
 */
using System;
using System.Collections;

namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for CodeModule.
	/// </summary>
	public class CodeModule
	{
		private string _name;
		private string _filepath;
		private bool _ignoretag;
		private ArrayList _metrics;
		/// <summary>
		/// Dated error records; CalculateErrorStats derives the count metrics from them, and
		/// RemoveAllErrors clears them without touching those metrics.
		/// </summary>
		private  ArrayList _Errors;
		private int _codefile;
		/// <summary>
		/// Result of the last CalculateRisk or CalculateRiskForErrorTrend, kept as the int of a
		/// RiskLevels value; 0 until one of them runs.
		/// </summary>
		private int _risk;
		private string _LevelPath;


		public string LevelPath
		{
			get{ return _LevelPath; }
		}

		public int NumberOfErrors
		{
			get{ return _Errors.Count; }
		}


		public Error[] Errors
		{
			// ToArray builds a new typed array on each call, so changing it leaves the module's
			// list as it was.
			get{ return (Error[])(_Errors.ToArray(typeof(Error))); }
		}

		public string Name
		{
			get{ return _name; }
		}

		public string FilePath
		{
			get{ return _filepath; }
		}

		public int CodeFile
		{
			get{ return _codefile; }
		}

		public string FileName
		{
			get
			{
				// Text after the last backslash; with no backslash LastIndexOf gives -1 and the
				// whole path comes back, e.g. src\a.c gives a.c.
				return  _filepath.Substring(_filepath.LastIndexOf("\\")+1);
			}
		}

		public bool IgnoreTag
		{
			get{ return _ignoretag; }
			set{ _ignoretag = value; }
		}

		public ArrayList Metrics
		{
			get{ return _metrics; }
		}

		public int Risk
		{
			get{ return _risk; }
		}


		public CodeModule(string Name, string FilePath, int CodeFile, string LevelPath)
		{
			_name = Name;
			_filepath = FilePath;
			_metrics = new ArrayList();
			_ignoretag = false;
			_codefile = CodeFile;
			_risk = 0;
			_Errors = new ArrayList();
			_LevelPath = LevelPath;
		}

		public CodeModule(string Name, string FilePath, int CodeFile, string LevelPath, bool Ignore)
		{
			_name = Name;
			_filepath = FilePath;
			_metrics = new ArrayList();
			_ignoretag = Ignore;
			_codefile = CodeFile;
			_risk = 0;
			_Errors = new ArrayList();
			_LevelPath = LevelPath;
		}

		public CodeModule(string name, string LevelPath)
		{
			_name = name;
			_filepath = "";
			_metrics = new ArrayList();
			_ignoretag = false;
			_codefile = -1;
			_risk = 0;
			_Errors = new ArrayList();
			_LevelPath = LevelPath;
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
		/// Rates each metric and keeps the worst: any High metric makes the module High, else any
		/// Medium makes it Medium, else Low, which is also the result with no metrics. Each
		/// metric's own risk is updated along the way.
		/// </summary>
		public int CalculateRisk(Threshold[] Thresholds)
		{
			Boolean found_high = false;
			Boolean found_med = false;
			int mRisk;

			foreach(Metric m in _metrics)
			{
				mRisk = m.CalculateRisk(Thresholds);
				if(mRisk == (int)RiskLevels.RiskLevel.High)
				{
					found_high = true;
				}
				else if(mRisk == (int)RiskLevels.RiskLevel.Medium)
				{
					found_med = true;
				}
			}

			if(found_high)
			{
				_risk = (int)RiskLevels.RiskLevel.High;
			}
			else if(found_med)
			{
				_risk = (int)RiskLevels.RiskLevel.Medium;
			}
			else
			{
				_risk = (int)RiskLevels.RiskLevel.Low;
			}

			return _risk;
		}

		/// <summary>
		/// Needs CalculateErrorStats to have run first so the four window-count metrics exist.
		/// OneYear checks the 3, 6 and 12 month counts against a row's LowNum, MedNum and HighNum;
		/// TwoYear shifts this to the 6, 12 and 24 month counts.
		/// </summary>
		public int CalculateRiskForErrorTrend(ErrorTrendThreshold.DevelopmentCycles DevCycle) 
		{
			Metric err3  = null;
			Metric err6  = null;
			Metric err12  = null;
			Metric err24 = null;

			_risk = (int)RiskLevels.RiskLevel.Low;

			foreach(Metric m in _metrics)
			{
				// Every metric starts Low so that only the windows a matching row names end up
				// marked.
				m.SetRisk(RiskLevels.RiskLevel.Low);
				if(m.Name.Equals( MetricConstants.NumberOfErrorsIn3Months) ){
					err3 = m;
				}
				else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn6Months) ){
					err6 = m;
				}
				else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn12Months) ){
					err12 = m;
				}
				else if(m.Name.Equals(MetricConstants.NumberOfErrorsIn24Months) ){
					err24 = m;
				}
			}
      
			switch(DevCycle) 
			{
				case ErrorTrendThreshold.DevelopmentCycles.OneYear :
				{
					foreach(ErrorTrendThreshold Threshold in DefaultsErrorTrend.DefaultErrorTrendThresholds1Year )
					{
						// Rows are tried in order and each match overwrites the rating, stopping
						// only at High. E.g. counts 1, 1, 3: rows one and two fail, row three
						// matches and marks err6 and err12 Medium, row four matches on err3 and
						// marks it Medium, result Medium.
						if (err3.MetricValue >= Threshold.LowNum && err6.MetricValue >= Threshold.MedNum && err12.MetricValue >= Threshold.HighNum) 
						{
							// A zero requirement is met by any non-negative count and leaves that
							// window's metric unmarked.
							if (Threshold.LowNum > 0) 
							{
								err3.SetRisk(Threshold.Risk);
							}
							if (Threshold.MedNum > 0) 
							{
								err6.SetRisk(Threshold.Risk);
							}
							if (Threshold.HighNum > 0) 
							{
								err12.SetRisk(Threshold.Risk);
							}
							_risk = (int)Threshold.Risk;
							if (Threshold.Risk == RiskLevels.RiskLevel.High) 
							{
								break;
							}
						}
					}
					break;
				}
				case ErrorTrendThreshold.DevelopmentCycles.TwoYear :
				{
					foreach(ErrorTrendThreshold Threshold in DefaultsErrorTrend.DefaultErrorTrendThresholds2Year)
					{
						if (err6.MetricValue >= Threshold.LowNum && err12.MetricValue >= Threshold.MedNum && err24.MetricValue >= Threshold.HighNum) 
						{
							if (Threshold.LowNum > 0) 
							{
								err6.SetRisk(Threshold.Risk);
							}
							if (Threshold.MedNum > 0) 
							{
								err12.SetRisk(Threshold.Risk);
							}
							if (Threshold.HighNum > 0) 
							{
								err24.SetRisk(Threshold.Risk);
							}
							_risk = (int)Threshold.Risk;
							if (Threshold.Risk == RiskLevels.RiskLevel.High) 
							{
								break;
							}
						}
					}
					break;
				}
			}
			return _risk;
		}

		/// <summary>
		/// Drops earlier error metrics so repeated calls do not pile up duplicates, then adds the
		/// total and the four window counts taken from the error dates.
		/// </summary>
		public void CalculateErrorStats()
		{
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

			this._metrics.Add( new Metric(MetricConstants.NumberOfErrors, this._Errors.Count));
			TimeSpan ts;

			int err3  = 0;
			int err6  = 0;
			int err12 = 0;
			int err24 = 0;
			foreach(Error Error in _Errors)
			{
				// Age in whole days from today. The windows nest, so an error 100 days old adds to
				// the 6, 12 and 24 month counts but not the 3 month one; an error older than 730
				// days counts only in the total, and a future date gives a negative age that falls
				// in every window.
				ts = DateTime.Today - Error.Date;
				//1 errors in 3 months  days 0 - 90
				if (ts.Days <= 90) {err3  = err3  + 1; err6  = err6  + 1; err12 = err12 + 1; err24 = err24 + 1; continue;}
				//2 errors in 6 months  days 91 - 180
				if (ts.Days <= 180) {               err6  = err6  + 1; err12 = err12 + 1; err24 = err24 + 1; continue;}
				//3 errors in 12 months days 181 - 365
				if (ts.Days <= 365) {               err12 = err12 + 1; err24 = err24 + 1; continue;}
			    //4 errors in 24 months days 366 - 730
				if (ts.Days <= 730) {               err24 = err24 + 1; continue;}
			}

			this._metrics.Add( new Metric(MetricConstants.NumberOfErrorsIn3Months,  err3));
			this._metrics.Add( new Metric(MetricConstants.NumberOfErrorsIn6Months,  err6));
			this._metrics.Add( new Metric(MetricConstants.NumberOfErrorsIn12Months, err12));
			this._metrics.Add( new Metric(MetricConstants.NumberOfErrorsIn24Months, err24));
		}

		public void AddError(Error e)
		{
			this._Errors.Add(e);
		}

		/// <summary>
		/// Takes the first Lines Of Code metric, truncated to int, or 0 if there is none.
		/// </summary>
		public int GetLinesOfCode()
		{
			int loc = 0;
			foreach(Metric m in _metrics)
			{
				if(m.Name == MetricConstants.Loc)
				{
					loc = (int)m.MetricValue;
					break;
				}
			}
			return loc;
		}

		public void RemoveAllErrors()
		{
			_Errors.Clear();
		}
	}
}
