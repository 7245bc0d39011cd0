/*
 * Wraps a comparison operator as an enum value and converts it to and from its text symbol.
 */
using System;

namespace PredBase.Classes
{
	public class RelationalOperator
	{
		#region Operators
		public enum Operators
		{
			gt,
			gte,
			lt,
			lte,
			eql,
			neql
		}
		#endregion

		#region Private Members
		private Operators _Operator;
		#endregion

		#region Public Properties
		public Operators Operator
		{
			get
			{
				return _Operator;
			}
		}
		#endregion

		#region Constructors
		public RelationalOperator(Operators Operator)
		{
			_Operator = Operator;
		}
		#endregion
		
		#region Override Methods
		/// <summary>
		/// Gives the symbol form, and for each of the six operators Parse turns that text back into
		/// the same operator.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			if(_Operator.Equals(Operators.gt)) 
			{
				s = ">";
			}else if(_Operator.Equals(Operators.gte)) 
			{
				s = ">=";
			}else if(_Operator.Equals(Operators.lte)) 
			{
				s = "<=";
			}else if(_Operator.Equals(Operators.lt)) 
			{
				s = "<";
			}else if(_Operator.Equals(Operators.eql)) 
			{
				s = "==";
			}else if(_Operator.Equals(Operators.neql)) 
			{
				s = "!=";
			}
			
			return s;
		}
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Matches the whole string exactly, so input with spaces such as " &lt;" or an unknown
		/// symbol returns null instead of throwing, and callers need a null check.
		/// </summary>
		public static RelationalOperator Parse(string s)
		{
			Operators op;

			if(s.Equals("<"))
			{
				op = Operators.lt;
			}
			else if(s.Equals("<="))
			{
				op = Operators.lte;
			}
			else if(s.Equals(">"))
			{
				op = Operators.gt;
			}
			else if(s.Equals(">="))
			{
				op = Operators.gte;
			}
			else if(s.Equals("=="))
			{
				op = Operators.eql;
			}
			else if(s.Equals("!="))
			{
				op = Operators.neql;
			}
			else
			{
				return null;
			}

			return new RelationalOperator(op);
		}
		#endregion
	}
}
