using System.Windows.Forms;
using PredBase.Classes;



namespace PredInterface.Classes
{
	/// <summary>
	/// This is an adapted TreeNode that allows a Query
	/// to be embedded into the node (for the query list
	/// tree view)
	/// </summary>
	public class QTreeNode : TreeNode
	{
		#region Public Fields
		
		/// <summary>
		/// Returns the embedded query of this
		/// TreeNode
		/// </summary>
		public Query MyQuery
		{
			// Gives back the exact Query instance, so callers can find it in the configuration's
			// list by reference.
			get { return _Query; }
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// backing storage for the embedded query of this node
		/// </summary>
		private Query _Query;

		#endregion

		#region Constructors

		/// <summary>
		/// Create a new Query TreeNode with a specific query
		/// </summary>
		/// <param name="Q">The query to embedd into this Node</param>
		public QTreeNode(Query Q)
		{
			// Q must not be null, since its Name is read here; a later rename of the query leaves
			// this text unchanged.
			this.Text = Q.Name;
			_Query = Q;
		}

		#endregion
	}
}
