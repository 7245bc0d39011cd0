/*
 * Nests the three-step risk scale that a Threshold is graded with.
 */
namespace PredBase.Classes
{
	#region RiskLevels
	public class RiskLevels
	{
		#region RiskLevels
		public enum RiskLevel
		{
			Low,
			Medium,
			High
		}
		#endregion
	}
	#endregion
}
