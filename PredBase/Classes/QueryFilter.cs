/*
 * Tests one named metric of a CodeModule against a fixed value using one of six relational
 * operators; Query requires every one of its filters to pass.
 */
using System;

namespace PredBase.Classes
{
	public class QueryFilter
	{
		#region Private Members
		private string _MetricName;
		private RelationalOperator _Comparator;
		private double _Value;
		#endregion

		#region Public Properties
		public string MetricName
		{
			get
			{
				return _MetricName.ToString();
			}
		}
		public RelationalOperator Comparator
		{
			get
			{
				return _Comparator;
			}
		}
		public double Value
		{
			get
			{
				return _Value;
			}
		}
		#endregion

		#region Constructors
		public QueryFilter(string MetricName, RelationalOperator Comparator, double Value)
		{
			_MetricName = MetricName;
			_Comparator = Comparator;
			_Value = Value;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Only the first metric whose name equals MetricName is compared, using case-sensitive
		/// ordinal string equality, and the loop stops there. A module with no such metric fails.
		/// Example: a gte filter with Value 5 passes a metric of 5, while an lt filter with Value 5
		/// fails it.
		/// </summary>
		public bool Check(CodeModule m)
		{
			bool b = false;
			foreach(Metric mn in m.Metrics)
			{
				if(mn.Name.Equals(_MetricName))
				{
					if(_Comparator.Operator.Equals(RelationalOperator.Operators.gt))
					{
						if(mn.MetricValue > this.Value) b = true;
						break;
					}
					else if(_Comparator.Operator.Equals(RelationalOperator.Operators.gte))
					{
						 if(mn.MetricValue >= this.Value) b = true;
						break;
					}
					else if(_Comparator.Operator.Equals(RelationalOperator.Operators.lt))
					{
						 if(mn.MetricValue < this.Value) b = true;
						break;
					}
					else if(_Comparator.Operator.Equals(RelationalOperator.Operators.lte))
					{
						 if(mn.MetricValue <= this.Value) b = true;
						break;
					}
					else if(_Comparator.Operator.Equals(RelationalOperator.Operators.eql))
					{
						 if(mn.MetricValue == this.Value) b = true;
						break;
					}
					else if(_Comparator.Operator.Equals(RelationalOperator.Operators.neql))
					{
						 if(mn.MetricValue != this.Value) b = true;
						break;
					}
				}
			}
			return b;
		}
		#endregion
	}
}
