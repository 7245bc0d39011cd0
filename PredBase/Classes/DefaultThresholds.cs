/*
 * Holds the default module threshold table that CodeModule.CalculateRisk passes down to
 * Metric.CalculateRisk. Each entry pairs a metric name, a gte bound and the risk level a match
 * gives. Entries are matched to metrics by exact name text. A metric with no entries, such as
 * Lines Of Code or any error count, therefore rates Low under this table.
 */
namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for DefaultThresholds.
	/// </summary>
	public class DefaultThresholds
	{
		/// <summary>
		/// Each metric's High entry comes before its Medium entry, so a value meeting the High
		/// bound ends the scan in Metric.CalculateRisk at once; with the order reversed, the later
		/// High match would still overwrite Medium. Volume has only a Medium entry, so under this
		/// table it can never raise a module above Medium. Only High and Medium appear here, and
		/// Low is what a metric gets when nothing matches.
		/// </summary>
		public static readonly Threshold[] ModuleThresholds = new Threshold[]	{new Threshold(MetricConstants.BadWordCount, new MetricRange(MetricRange.Comparator.gte, 15.5), RiskLevels.RiskLevel.High), // SC
																				new Threshold(MetricConstants.BadWordCount, new MetricRange(MetricRange.Comparator.gte, 5), RiskLevels.RiskLevel.Medium), // SC
																					
																				new Threshold(MetricConstants.CyclomaticComplexity, new MetricRange(MetricRange.Comparator.gte, 43.9), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.CyclomaticComplexity, new MetricRange(MetricRange.Comparator.gte, 23.4), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Difficulty, new MetricRange(MetricRange.Comparator.gte, 123.5), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.Difficulty, new MetricRange(MetricRange.Comparator.gte, 87), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Effort, new MetricRange(MetricRange.Comparator.gte, 901091), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.Effort, new MetricRange(MetricRange.Comparator.gte, 426589), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.ExternalCalls, new MetricRange(MetricRange.Comparator.gte, 51.9), RiskLevels.RiskLevel.High), // AC
																				new Threshold(MetricConstants.ExternalCalls, new MetricRange(MetricRange.Comparator.gte, 40.9), RiskLevels.RiskLevel.Medium), // AC
				
																				new Threshold(MetricConstants.IntelligentContent, new MetricRange(MetricRange.Comparator.gte, 72.8), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.IntelligentContent, new MetricRange(MetricRange.Comparator.gte, 50.2), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Length, new MetricRange(MetricRange.Comparator.gte, 600.4), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.Length, new MetricRange(MetricRange.Comparator.gte, 466.7), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Level, new MetricRange(MetricRange.Comparator.gte, .85), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.Level, new MetricRange(MetricRange.Comparator.gte, .57), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.MultipleReturns, new MetricRange(MetricRange.Comparator.gte, 6.7), RiskLevels.RiskLevel.High), // SC
																				new Threshold(MetricConstants.MultipleReturns, new MetricRange(MetricRange.Comparator.gte, 2.9), RiskLevels.RiskLevel.Medium), // SC

																				new Threshold(MetricConstants.TotalOperands, new MetricRange(MetricRange.Comparator.gte, 215.9), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.TotalOperands, new MetricRange(MetricRange.Comparator.gte, 178.7), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.TotalOperators, new MetricRange(MetricRange.Comparator.gte, 408.4), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.TotalOperators, new MetricRange(MetricRange.Comparator.gte, 379), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.UniqueOperands, new MetricRange(MetricRange.Comparator.gte, 81.6), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.UniqueOperands, new MetricRange(MetricRange.Comparator.gte, 58.7), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.UniqueOperators, new MetricRange(MetricRange.Comparator.gte, 74.7), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.UniqueOperators, new MetricRange(MetricRange.Comparator.gte, 68.2), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Vocabulary, new MetricRange(MetricRange.Comparator.gte, 147.5), RiskLevels.RiskLevel.High),
																				new Threshold(MetricConstants.Vocabulary, new MetricRange(MetricRange.Comparator.gte, 122.9), RiskLevels.RiskLevel.Medium),

																				new Threshold(MetricConstants.Volume, new MetricRange(MetricRange.Comparator.gte, 4523.1), RiskLevels.RiskLevel.Medium)
		};
	}
}
