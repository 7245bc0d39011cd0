using System;

namespace PredInterface.Classes
{
	/// <summary>
	/// PreferenceTabConstants is a class used to define the constant values associated with
	/// navigating the interface tabs.  It stores the tabIndex value on the forms.
	/// </summary>
	public class PreferenceTabConstants 
	{
		/// <summary>
		/// Tab Index values for preference tabs
		/// </summary>
		public static readonly int GENERAL = 0;
		/// <summary>
		/// These indexes must match the order of the tabs on the preferences form.
		/// </summary>
		public static readonly int FILE_LOCATIONS = 1;
		public static readonly int MODULE_COLUMNS = 2;
		public static readonly int LEVEL_COLUMNS = 3;
	}
}
