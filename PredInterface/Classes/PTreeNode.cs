using System.Windows.Forms;
using PredBase.Classes;


namespace PredInterface.Classes
{
	/// <summary>
	/// This is an adapted TreeNode that holds a Level
	/// (for the main tree view)
	/// </summary>
	public class PTreeNode : TreeNode
	{
		#region Public Fields

		/// <summary>
		/// Returns the level held by this TreeNode
		/// </summary>
		public Level levels
		{
			// Returns the same Level passed to the constructor, so edits through it affect the
			// level tree itself.
			get { return _levels; }
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// backing storage for the level of this node
		/// </summary>
		private Level _levels;

		#endregion

		#region Constructors

		/// <summary>
		/// Create a new Level TreeNode with a name and a level
		/// </summary>
		/// <param name="name">The text of this Node</param>
		/// <param name="level">The level to hold in this Node</param>
		public PTreeNode(string name, Level level)
		{
			// The display text is copied once here; renaming the level later does not update the
			// node.
			this.Text = name;
			_levels = level;
		}

		#endregion
	}
}
