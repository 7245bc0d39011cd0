/*
 * Holds two static settings: a module cap fixed at 65000, and a lines-of-code cap that starts at
 * -1.0 and is replaced by each LimitLoc call.
 */
namespace PredBase.Classes
{
	public class ProgramConstants
	{
		#region Static Constants
		private static double _LOCCap = -1.0;
		private static readonly int _ModuleCap = 65000;
		#endregion

		#region Public Static Properties
		public static double LOCCap
		{
			get
			{
				return _LOCCap;
			}
		}
		public static int ModuleCap
		{
			get
			{
				return _ModuleCap;
			}
		}
		#endregion

		#region Public Static Methods
		public static void LimitLoc(double x)
		{
			_LOCCap = x;
		}
		#endregion
	}
}
