namespace PredBase.Classes
{
	/// <summary>
	/// Summary description for MachineLearner.
	/// </summary>
	public abstract class MachineLearner
	{
		/// <summary>
		/// Subclasses carry out the learning step, and it has no return value.
		/// </summary>
		public abstract void Learn();
	}
}
