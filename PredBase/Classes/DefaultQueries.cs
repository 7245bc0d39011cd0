/*
 * Supplies three named default queries, each a single filter that compares one metric with 0:
 * Lines Of Code with gte, and Number Of Errors with gt and with lte.
 */
namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for DefaultQueries.
	/// </summary>
	public class DefaultQueries
	{		
		public static readonly Query[] Queries = new Query[] {
																 new Query("All Modules",new QueryFilter(MetricConstants.Loc, new RelationalOperator(RelationalOperator.Operators.gte), 0)),
																 new Query("All Modules With Defects",new QueryFilter(MetricConstants.NumberOfErrors, new RelationalOperator(RelationalOperator.Operators.gt), 0)),
																 new Query("All Modules Without Defects",new QueryFilter(MetricConstants.NumberOfErrors, new RelationalOperator(RelationalOperator.Operators.lte), 0))
															 };

	}
}
