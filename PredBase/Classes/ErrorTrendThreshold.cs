/*
 * One error-trend rule: three minimum error counts, the risk they give and the cycle the rule is
 * meant for. CodeModule reads LowNum, MedNum and HighNum as the limits for the shortest, middle
 * and longest window of the cycle, not as risk levels.
 */
namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for ErrorTrendThreshold.
	/// </summary>
	public class ErrorTrendThreshold
	{
		private DevelopmentCycles _DevCycle;
		private int _LowNum;
		private int _MedNum;
		private int _HighNum;
		private RiskLevels.RiskLevel _Risk;

		public RiskLevels.RiskLevel Risk{
			get{ return _Risk; }
		}
		public DevelopmentCycles DevCycle{	get{ return _DevCycle; }}
		public int LowNum{	get{ return _LowNum; }}
		public int MedNum{	get{ return _MedNum; }}
		public int HighNum{	get{ return _HighNum; }}

		public ErrorTrendThreshold(DevelopmentCycles DevCycle, int Low, int Med, int High, RiskLevels.RiskLevel Risk)
		{
			_DevCycle = DevCycle;
			_LowNum   = Low;
			_MedNum   = Med;
			_HighNum  = High;
			_Risk     = Risk;
		}

		public enum DevelopmentCycles{OneYear, TwoYear}
	}
}
