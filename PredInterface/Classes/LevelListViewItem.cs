using System.Windows.Forms;

namespace PredInterface.Classes
{
	/// <summary>
	/// LevelListViewItem is a class used to store more information about a level.
	/// This class is used instead of the normal ListViewItem class so that the tree
	/// node associated with the item may be stored.
	/// </summary>
	public class LevelListViewItem : ListViewItem 
	{
		/// <summary>
		/// Reference to the TreeNode associated with this ListViewItem
		/// </summary>
		public TreeNode Node;
	}
}
