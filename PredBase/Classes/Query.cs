/*
 * Runs a set of metric filters over every module under a root Level and keeps the modules that
 * pass all of them. Execute only stores the root, and the scan itself is Thread_ExecuteQuery,
 * handed out through MyThreadedFunction, so Execute must come first or the scan has no root to
 * read. Abort sets a flag that the scan checks before each module, and CodeModules holds the
 * result once the scan ends normally.
 */
using System.Collections;
using System.Threading;

namespace PredBase.Classes
{
	public class Query : IThreadedObject
	{
		#region Protected Members
		private ArrayList _Filters;
		private string _Name;
		private bool _Static;
		private Level _Level;
		private CodeModule[] _CodeModules;
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns a new array on each call, so changing it does not alter the stored filter list.
		/// </summary>
		public QueryFilter[] Filters
		{
			get
			{
				return (QueryFilter[])_Filters.ToArray(typeof(QueryFilter));
			}
		}
		public string Name
		{
			get
			{
				return _Name;
			}
		}
		public bool Static
		{
			get
			{
				return _Static;
			}
		}
		public CodeModule[] CodeModules
		{
			get { return _CodeModules; }
		}
		#endregion

		#region Constructors
		public Query(string Name, QueryFilter[] Filters)
		{
			_Filters = new ArrayList();
			_Static = false;
			_Name = Name;

			foreach(QueryFilter qf in Filters)
			{
				_Filters.Add(qf);
			}
		}
		public Query(string Name, QueryFilter Filter)
		{
			_Filters = new ArrayList();
			_Static = false;
			_Name = Name;
			_Filters.Add(Filter);
		}
		#endregion

		#region Public Methods
		public void Execute(Level Root)
		{
			Thread_SetupQuery(Root);
		}
		#endregion

		#region Thread Methods
		public void Thread_SetupQuery(Level Root)
		{
			_Level = Root;
		}
		public void MarkAsStatic()
		{
			_Static = true;
		}
		private void Thread_ExecuteQuery()
		{
			ArrayList results = new ArrayList();
			// With no filters the scan is skipped, and CodeModules becomes an empty array rather
			// than every module.
			if(_Filters.Count > 0)
			{
				ArrayList cms = Level.GetAllModules(_Level);
				foreach (CodeModule cm in cms)
				{
					// An abort returns before CodeModules is assigned, leaving whatever value it
					// held before.
					if(this._Aborted)
					{
						return;
					}

					bool addflag = true;
					foreach(QueryFilter qf in _Filters)
					{
						if(!qf.Check(cm))
						{
							addflag = false;
							break;
						}
					}

					if(addflag)
					{
						results.Add(cm);
					}
				}
			}

			this._CodeModules = (CodeModule[])results.ToArray(typeof(CodeModule));
		}
		#endregion

		#region IThreadedObject Members
		public bool ProgressContinuous
		{
			get
			{
				return true;
			}
		}

		public string ProgressTitle
		{
			get
			{
				return "Executing Query";
			}
		}

		public string ProgressStatus
		{
			get
			{
				return "Running Query Parameters on Current Project...";
			}
		}

		public int PercentComplete
		{
			get
			{
				return 0;
			}
		}

		public ThreadStart MyThreadedFunction
		{
			get
			{
				return new ThreadStart(Thread_ExecuteQuery);
			}
		}

		public bool Aborted
		{
			get
			{
				return _Aborted;
			}
		}

		private bool _Aborted = false;
		public void Abort()
		{
			_Aborted = true;
		}

		#endregion
	}
}
