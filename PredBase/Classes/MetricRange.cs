/*
 * Describes a numeric interval on one metric and tests a Metric's value against it. A range is a
 * single lower bound, a single upper bound, or both bounds joined by AND. MyType records which of
 * these it is, and IsInRange uses it to decide whether CheckGreater, CheckLesser or both are
 * applied. The bound fields for the side not in use keep their defaults and are never consulted.
 */
using System;

namespace PredBase.Classes
{
	#region MetricRange
	public class MetricRange
	{
		#region Comparator
		public enum Comparator
		{
			gt,
			gte,
			lt,
			lte
		}
		#endregion

		#region TypeOfComparison
		public enum TypeOfComparison
		{
			Conjunction,
			Greater,
			Lesser
		}
		#endregion

		#region Private Members
		private Comparator _GreaterComparison;
		private Comparator _LesserComparison;
		private double _GreaterValue;
		private double _LesserValue;
		private TypeOfComparison _myType;
		#endregion

		#region Public Properties
		public TypeOfComparison MyType
		{
			get { return _myType; }
		}
		public Comparator GreaterComparison
		{
			get
			{
				return _GreaterComparison;
			}
		}
		public Comparator LesserComparison
		{
			get
			{
				return _LesserComparison;
			}
		}
		public double GreaterValue
		{
			get
			{
				return _GreaterValue;
			}
		}
		public double LesserValue
		{
			get
			{
				return _LesserValue;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// gt or gte makes a lower-bound range and any other comparator makes an upper-bound range,
		/// so passing lt or lte here is the only way to reach Lesser.
		/// </summary>
		public MetricRange(Comparator Comparison, double Value)
		{
			if(Comparison == Comparator.gt || Comparison == Comparator.gte)
			{
				_GreaterComparison = Comparison;
				_GreaterValue = Value;
				_myType = TypeOfComparison.Greater;
			}else
			{
				_LesserComparison = Comparison;
				_LesserValue = Value;
				_myType = TypeOfComparison.Lesser;
			}
		}
		/// <summary>
		/// Stores both bounds without checking them, and a LesserComparison other than lt or lte
		/// makes every later IsInRange call throw. Example: (gt, lte, 10, 20) accepts 15 and 20 but
		/// rejects 10.
		/// </summary>
		public MetricRange(Comparator GreaterComparison, Comparator LesserComparison, double GreaterValue, double LesserValue)
		{
			this._GreaterComparison = GreaterComparison;
			this._LesserComparison = LesserComparison;
			this._GreaterValue = GreaterValue;
			this._LesserValue = LesserValue;
			this._myType = TypeOfComparison.Conjunction;
		}
		#endregion

		#region Public Methods
		public bool IsInRange(Metric mt)
		{
			bool c = false;
			if (this._myType.Equals(TypeOfComparison.Conjunction))
			{
				if ((CheckLesser(mt)) && (CheckGreater(mt)))
				{
					c = true;
				}
			}
			else if(this._myType.Equals(TypeOfComparison.Lesser))
			{
				if(CheckLesser(mt))
				{
					c = true;
				}
			}
			else if(this._myType.Equals(TypeOfComparison.Greater))
			{
				if(CheckGreater(mt))
				{
					c = true;
				}
			}
			return c;
		}
		#endregion

		#region Private Methods
		private bool CheckLesser(Metric mt)
		{
			bool c = false;
			if(this._LesserComparison == Comparator.lt)
			{
				if(mt.MetricValue < this._LesserValue)
				{
					c = true;
				}
			}
			else if(this._LesserComparison == Comparator.lte)
			{
				if(mt.MetricValue <= this._LesserValue)
				{
					c = true;
				}
			}
			else
			{
				throw new Exception("Invalid value in Lesser Comparison");
			}
			return c;
		}
		/// <summary>
		/// A GreaterComparison other than gt or gte yields false here instead of throwing.
		/// </summary>
		private bool CheckGreater(Metric mt)
		{
			bool c = false;
			if(this._GreaterComparison == Comparator.gt)
			{
				if (mt.MetricValue > this._GreaterValue)
				{
					c = true;
				}
			}
			else if (this._GreaterComparison == Comparator.gte)
			{
				if (mt.MetricValue >= this._GreaterValue)
				{
					c = true;
				}
			}
			return c;
		}
		#endregion
	}
	#endregion
}
