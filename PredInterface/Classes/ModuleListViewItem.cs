using System.Windows.Forms;
using PredBase;
using PredBase.Classes;

namespace PredInterface.Classes
{
	/// <summary>
	/// ModuleListViewItem is a class used to store more information for a module
	/// </summary>
	public class ModuleListViewItem : ListViewItem 
	{
		/// <summary>
		/// Reference to the Code Module associated with the list view item
		/// </summary>
		public CodeModule module;
	}
}
