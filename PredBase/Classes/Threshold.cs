/*
 * Names one metric and a list of MetricRange intervals, and flags a module or metric whose value
 * for that metric falls inside any of the intervals. The ranges are combined with OR:
 * IsInThreshold stops at the first range that accepts a value, and FullName renders the same OR
 * expression as text. A risk level is carried along and stays Low unless a constructor or SetRisk
 * sets it. ThresholdMetrics uses IsInThreshold to score how well the threshold separates modules
 * that have errors from those that do not.
 */
using PredBase.Classes;
using System;
using System.Collections;

namespace PredBase.Classes
{
	#region Threshold
	public class Threshold
	{
		#region Private Members
		private string _Name;
		private ArrayList _MetricRanges;
		private RiskLevels.RiskLevel _Risk;
		#endregion

		#region Protected Members
		#region Public Read-only Properties
		public string Name
		{
			get
			{
				return _Name;
			}
		}
		/// <summary>
		/// Builds text such as "LOC &gt; 10 OR LOC &lt; 2" for a Greater range with gt 10 and a
		/// Lesser range with lt 2. A Conjunction of gt 10 and lte 20 renders as "10&lt; LOC &lt;=
		/// 20", with the lower value first. With no ranges only the metric name is returned.
		/// </summary>
		public string FullName
		{
			get
			{
				string name ="";

				if (this._MetricRanges.Count == 0)
				{
					name = this._Name;
				}
				else
				{
					// Tracks whether a separator is due, so " OR " goes only between ranges and
					// never before the first one.
					bool first = true;
					foreach (MetricRange mr in this._MetricRanges)
					{
						if(mr.MyType == MetricRange.TypeOfComparison.Conjunction)
						{
							if(!first)
							{
								name = name + " OR ";
							}
							else
							{
								first = false;
							}
					
							name = name + mr.GreaterValue.ToString();
							if (mr.GreaterComparison == MetricRange.Comparator.gt)
							{
								name = name + "< ";
							}
							else  //has to be MetricRange.Comparator.gte
							{
								name = name + "<= ";
							}
							name = name + this._Name + " ";

							if (mr.LesserComparison == MetricRange.Comparator.lt)
							{
								name = name + "< ";
							}
							else  //has to be MetricRange.Comparator.lte
							{
								name = name + "<= ";
							}

							name = name + mr.LesserValue.ToString();
						}
						else if(mr.MyType == MetricRange.TypeOfComparison.Greater)
						{
							if(!first)
							{
								name = name + " OR ";
							}
							else
							{
								first = false;
							}

							name = name + this._Name + " ";
							if (mr.GreaterComparison == MetricRange.Comparator.gt)
							{
								name = name + "> ";
							}
							else  //has to be MetricRange.Comparator.gte
							{
								name = name + ">= ";
							}

							name = name + mr.GreaterValue.ToString();
						}
						else if(mr.MyType == MetricRange.TypeOfComparison.Lesser)
						{
							if(!first)
							{
								name = name + " OR ";
							}
							else
							{
								first = false;
							}

							name = name + this._Name + " ";
							if (mr.LesserComparison == MetricRange.Comparator.lt)
							{
								name = name + "< ";
							}
							else  //has to be MetricRange.Comparator.lte
							{
								name = name + "<= ";
							}

							name = name + mr.LesserValue.ToString();
						}
					}
				}
				return name;
			}
		}
		public MetricRange[] MetricRanges
		{
			get
			{
				return (MetricRange[])_MetricRanges.ToArray(typeof(MetricRange));
			}
		}
		public RiskLevels.RiskLevel Risk
		{
			get
			{
				return _Risk;
			}
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Copies the range references into a list of its own, so later changes to the passed array
		/// do not affect this threshold.
		/// </summary>
		public Threshold(string Name, MetricRange[] MetricRanges, RiskLevels.RiskLevel Risk)
		{
			this._Name = Name;
			this._MetricRanges = new ArrayList();
			foreach(MetricRange mr in MetricRanges)
			{
				this._MetricRanges.Add(mr);
			}
			this._Risk = Risk;
		}
		public Threshold(string Name)
		{
			this._Name = Name;
			this._MetricRanges = new ArrayList();
			this._Risk = RiskLevels.RiskLevel.Low;
		}
		public Threshold(string Name, MetricRange[] MetricRanges)
		{
			this._Name = Name;
			this._MetricRanges = new ArrayList();
			foreach(MetricRange mr in MetricRanges)
			{
				this._MetricRanges.Add(mr);
			}
			this._Risk = RiskLevels.RiskLevel.Low;
		}
		public Threshold(string Name, MetricRange MetricRange)
		{
			this._Name = Name;
			this._MetricRanges = new ArrayList();
			this._MetricRanges.Add(MetricRange);
			this._Risk = RiskLevels.RiskLevel.Low;
		}
		public Threshold(string Name, MetricRange MetricRange, RiskLevels.RiskLevel Risk)
		{
			this._Name = Name;
			this._MetricRanges = new ArrayList();
			this._MetricRanges.Add(MetricRange);
			this._Risk = Risk;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Every metric whose name equals Name is tested, not only the first, and the method
		/// returns true as soon as one of them lies in any range. A module with no metric of that
		/// name gives false.
		/// </summary>
		public bool IsInThreshold(CodeModule m)
		{
			bool metricMatch = false;
			foreach(Metric mt in m.Metrics)
			{
				if(mt.Name == this._Name)
				{
					foreach(MetricRange currentRange in this._MetricRanges)
					{
						if(currentRange.IsInRange(mt))
						{
							metricMatch = true;
							break;
						}
					}

					if(metricMatch) break;
				}
			}

			return metricMatch;
		}
		public bool IsInThreshold(Metric mt)
		{
			bool metricMatch = false;
			if(mt.Name == this._Name)
			{
				foreach(MetricRange currentRange in this._MetricRanges)
				{
					if(currentRange.IsInRange(mt))
					{
						metricMatch = true;
						break;
					}
				}
			}

			return metricMatch;
		}
		public void SetRisk(RiskLevels.RiskLevel Risk)
		{
			this._Risk = Risk;
		}
		public void AddMetricRange(MetricRange Range)
		{
			this._MetricRanges.Add(Range);
		}
		public void AddMetricRanges(MetricRange[] Ranges)
		{
			foreach(MetricRange mr in Ranges)
			{
				this._MetricRanges.Add(mr);
			}
		}
		#endregion
	}
	#endregion
}
