/*
 * Contract for a task run on a thread: progress text and percent, its ThreadStart delegate, and
 * Abort.
 */
using System.Threading;
namespace PredBase.Classes
{
	public interface IThreadedObject
	{
		bool ProgressContinuous
		{
			get;
		}
		string ProgressTitle
		{
			get;
		}
		string ProgressStatus
		{	
			get;
		}
		int PercentComplete
		{
			get;
		}
		ThreadStart MyThreadedFunction
		{
			get;
		}
		void Abort();
	}
}
