/*
 * Defines the text names that metrics are stored and looked up by. CodeModule, Level, Metric and
 * the default tables compare these strings exactly, so changing one changes which metrics match.
 */
namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for MetricConstants.
	/// </summary>
	public class MetricConstants
	{
		public MetricConstants()
		{
		}


		public static readonly string CyclomaticComplexity      = "Cyclomatic Complexity";
		/// <summary>
		/// The field name and its text differ; all comparisons use the text, Architectural
		/// Complexity.
		/// </summary>
		public static readonly string ExternalCalls             = "Architectural Complexity";
		/// <summary>
		/// Read by CodeModule.GetLinesOfCode and filtered on by the All Modules default query.
		/// </summary>
		public static readonly string Loc                       = "Lines Of Code";
		public static readonly string CLoc                      = "Lines Of Comment";
		public static readonly string CChars                    = "Characters Of Comment";
		public static readonly string RCLocToLoc                = "Ratio Of Comment To Code";
		public static readonly string UniqueOperators           = "Unique Operators";
		public static readonly string UniqueOperands            = "Unique Operands";
		public static readonly string TotalOperators            = "Total Operators";
		public static readonly string TotalOperands             = "Total Operands";
		public static readonly string Vocabulary                = "Vocabulary";
		public static readonly string Length                    = "Length";
		public static readonly string Level                     = "Level";
		public static readonly string Volume                    = "Volume";
		public static readonly string Difficulty                = "Difficulty";
		public static readonly string IntelligentContent        = "Intelligent Content";
		public static readonly string Effort                    = "Effort";
		public static readonly string Time                      = "Time";
		public static readonly string MultipleReturns           = "Multiple Returns";
		/// <summary>
		/// The field name and its text differ; all comparisons use the text, Structural Complexity.
		/// </summary>
		public static readonly string BadWordCount              = "Structural Complexity";
		/// <summary>
		/// Total error count, which CodeModule.CalculateErrorStats sets to the size of the error
		/// list and Level sums up the tree.
		/// </summary>
		public static readonly string NumberOfErrors            = "Number Of Errors";
		
		/// <summary>
		/// Counts of errors up to 90, 180, 365 and 730 days old; the windows nest, so each count
		/// includes the shorter ones.
		/// </summary>
		public static readonly string NumberOfErrorsIn3Months   = "Number Of Errors In Last 3 Months";
		public static readonly string NumberOfErrorsIn6Months   = "Number Of Errors In Last 6 Months";
		public static readonly string NumberOfErrorsIn12Months  = "Number Of Errors In Last 12 Months";
		public static readonly string NumberOfErrorsIn24Months  = "Number Of Errors In Last 24 Months";
		
		/// <summary>
		/// Names with the L prefix label level totals; Level's two risk calculations write the High
		/// and Medium module totals, and GetRiskLevel reads them.
		/// </summary>
		public static readonly string LNumberOfModules          = "Number Of Modules";
		public static readonly string LNumberOfSubLevels        = "Number Of SubLevels";
		public static readonly string LTotalLinesOfCode         = "Total Lines Of Code";
		public static readonly string LTotalVg                  = "Total Cyclomatic Complexity";
		public static readonly string LTotalExtCalls            = "Total Architectural Complexity";
		public static readonly string LTotalHighModules         = "Total Number of High Risk Modules";
		public static readonly string LTotalMediumModules       = "Total Number of Medium Risk Modules";
		public static readonly string LevelName                 = "Level Name";
		public static readonly string ModuleName                = "Module Name";
		public static readonly string Filename                  = "Filename";
		public static readonly string LevelPath                 = "Level Path";
	}
}
