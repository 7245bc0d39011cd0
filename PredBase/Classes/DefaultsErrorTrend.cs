/*
 * Holds the two default error-trend rule tables, one per development cycle, that
 * CodeModule.CalculateRiskForErrorTrend picks according to the cycle it is given. Each row lists
 * minimum counts for three error windows and the risk level a match gives.
 */
namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for DefaultsErrorTrend.
	/// </summary>
	public class DefaultsErrorTrend
	{
		public DefaultsErrorTrend()
		{
		} 

		/// <summary>
		/// High rows come first, so a High match ends the scan before the Medium rows are tried;
		/// when only Medium rows match, the last one tried sets the rating.
		/// </summary>
		public static readonly ErrorTrendThreshold[] DefaultErrorTrendThresholds1Year = new ErrorTrendThreshold[4] {
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.OneYear, 2, 0, 0, RiskLevels.RiskLevel.High  ),  // >=2 err3 
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.OneYear, 1, 2, 0, RiskLevels.RiskLevel.High  ),  // >=1 err3 and >=2 err6 
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.OneYear, 0, 1, 2, RiskLevels.RiskLevel.Medium ),  // >=1 err6 and >=2 err12
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.OneYear, 1, 0, 0, RiskLevels.RiskLevel.Medium ),  // >=1 err3         
		};

		public static readonly ErrorTrendThreshold[] DefaultErrorTrendThresholds2Year = new ErrorTrendThreshold[4] {
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.TwoYear, 3, 0, 0, RiskLevels.RiskLevel.High  ),  // >=3 err6 
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.TwoYear, 2, 3, 0, RiskLevels.RiskLevel.High  ),  // >=2 err6 and >=3 err12 
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.TwoYear, 0, 2, 4, RiskLevels.RiskLevel.Medium),  // >=2 err12 and >=4 err24
			new ErrorTrendThreshold(ErrorTrendThreshold.DevelopmentCycles.TwoYear, 1, 0, 0, RiskLevels.RiskLevel.Medium),  // >=1 err6         
		};
	}
}
