using System;

namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for Error.
	/// </summary>
	public class Error
	{
		private DateTime _Date;

		public DateTime Date
		{
			get{ return _Date; }
		}

		/// <summary>
		/// Only the date is kept, and the error counts are worked out from it.
		/// </summary>
		public Error(DateTime Date)
		{
			_Date = Date;
		}
	}
}
