/*
 * Scores a Threshold against the modules under a root Level. A module with at least one error
 * counts as faulty, and a module the threshold flags counts as predicted faulty. All six ratios
 * stay 0.0 until CalculateMetrics runs, and they are recomputed from scratch on each call.
 */
using System.Collections;

namespace PredBase.Classes
{
	#region Threshold Metrics
	public class ThresholdMetrics
	{
		#region Private Members
		private Threshold _MyThreshold;
		private Level _RootLevel;
		private double _ProbabilityOfDetection;
		private double _ProbabilityOfFalseAlarm;
		private double _Accuracy;
		private double _Effort;
		private double _Precision;
		private double _Support;
		#endregion

		#region Protected Members
		#region Public Read-Only Properties
		public Threshold MyThreshold
		{
			get
			{
				return _MyThreshold;
			}
		}
		public Level RootLevel
		{
			get
			{
				return _RootLevel;
			}
		}
		public double PD
		{
			get
			{
				return _ProbabilityOfDetection;
			}
		}
		public double PF
		{
			get
			{
				return _ProbabilityOfFalseAlarm;
			}
		}
		public double Accuracy
		{
			get
			{
				return _Accuracy;
			}
		}
		public double Effort
		{
			get
			{
				return _Effort;
			}
		}
		public double Precision
		{
			get
			{
				return _Precision;
			}
		}
		public double Support
		{
			get
			{
				return _Support;
			}
		}
		public double ProbabilityOfDetection
		{
			get
			{
				return this._ProbabilityOfDetection;
			}
		}
		public double ProbabilityOfFalseAlarm
		{
			get
			{
				return this._ProbabilityOfFalseAlarm;
			}
		}
		#endregion
		#endregion

		#region Constructors
		public ThresholdMetrics(Threshold MyThreshold, Level RootLevel)
		{
			_MyThreshold = MyThreshold;
			_RootLevel = RootLevel;
			_ProbabilityOfDetection = 0.0;
			_ProbabilityOfFalseAlarm = 0.0;
			_Effort = 0.0;
			_Accuracy = 0.0;
			_Precision = 0.0;
			_Support = 0.0;
		}
		#endregion

		#region Public Methods
		public void CalculateMetrics()
		{
			ArrayList MyModules = Level.GetAllModules(_RootLevel);

			int TN = 0;
			int TNLOC = 0;
			int FN = 0;
			int FNLOC = 0;
			int FP = 0;
			int FPLOC = 0;
			int TP = 0;
			int TPLOC = 0;

			foreach(CodeModule mod in MyModules)
			{
				// A module with no errors is a false positive if flagged and a true negative if
				// not. A module with errors is a true positive if flagged and a false negative if
				// not.
				if(mod.Errors.GetLength(0) <= 0)
				{
					if(_MyThreshold.IsInThreshold(mod))
					{
						FP++;
						FPLOC += mod.GetLinesOfCode();
					}
					else
					{
						TN++;
						TNLOC += mod.GetLinesOfCode();
					}
				}
				else
				{
					if(_MyThreshold.IsInThreshold(mod))
					{
						TP++;
						TPLOC += mod.GetLinesOfCode();
					}
					else
					{
						FN++;
						FNLOC += mod.GetLinesOfCode();
					}
				}
			}

			// The divisions run on doubles, so an empty denominator gives NaN rather than an
			// exception, for example PD when no module has errors. Example: TP 3, FN 1, FP 1 and
			// TN 5 give PD 0.75, PF 1/6, Accuracy 0.8, Precision 0.75 and Support 0.4. Effort is
			// the flagged share of total lines of code.
			this._Effort = (double)(TPLOC + FPLOC) / (double)(TNLOC + FNLOC + TPLOC + FPLOC);
			this._Accuracy = (double)(TN + TP) / (double)(TN + FN + FP + TP);
			this._ProbabilityOfFalseAlarm = (double)FP / (double)(TN + FP);
			this._ProbabilityOfDetection = (double)TP / (double)(FN + TP);
			this._Support = (double)(FP + TP) / (double)(TN + FN + FP + TP);
			this._Precision = (double)TP / (double)(FP + TP);
		}
		#endregion
	}
	#endregion
}
