/*
 * Holds one named metric value and the risk level last given to it, either by scanning a threshold
 * table or set directly by CodeModule's error-trend rating.
 */
using System;

namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for Metric.
	/// </summary>
	public class Metric
	{
		private double _metricValue;
		private string _name;
		private int _risk;

		/// <summary>
		/// NaN reads as 0, so threshold checks and sums see 0 for it.
		/// </summary>
		public double MetricValue{
			get
			{
				if(double.IsNaN(_metricValue))
				{
					return 0;
				}
				return _metricValue;
			}
		}

		public string Name
		{	get { return _name; }	}

		public int Risk
		{	get { return _risk; }	}

		public Metric(string name, double metricValue)
		{
			_name = name;
			_metricValue = metricValue;
		}

		public override string ToString()
		{
			return this.MetricValue.ToString();
		}

		/// <summary>
		/// Only thresholds whose name equals this metric's name count. Each match overwrites the
		/// risk, a High match ends the scan, and no match leaves the metric Low.
		/// </summary>
		public int CalculateRisk(Threshold[] Thresholds)
		{
			_risk = (int)RiskLevels.RiskLevel.Low;
			foreach(Threshold t in Thresholds)
			{
				if(t.Name.Equals(_name))
				{		
					if(t.IsInThreshold(this))
					{
						_risk = (int)t.Risk;
						if(_risk == (int)RiskLevels.RiskLevel.High){break;}
					}
				}
			}
			return _risk;
		}

		public void SetRisk(RiskLevels.RiskLevel Risk)
		{
			_risk = (int)Risk;
		}
	}
}
