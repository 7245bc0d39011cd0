/*
 * Fills two tree views. One gets a "Default Queries" root holding the built-in queries, each
 * marked static, and a "User Queries" root holding the supplied queries; the other mirrors a Level
 * hierarchy by recursion from its root level. Both methods clear the view first, so each call
 * replaces its contents.
 */
using System.Windows.Forms;
using PredBase.Classes;


namespace PredInterface.Classes

{
	public class  TreeViews
	{

		public static void FillQueryTreeView(TreeView tv, Query[] Queries)
		{
			tv.Nodes.Clear();


			TreeNode DefaultQueryNode = new TreeNode("Default Queries");
			QTreeNode qNode;
                	
			foreach(Query Q in DefaultQueries.Queries)
			{
				Q.MarkAsStatic();
				qNode = new QTreeNode(Q);
				qNode.SelectedImageIndex = 2;
				qNode.ImageIndex = 2;
				DefaultQueryNode.Nodes.Add(qNode);
			}

			tv.Nodes.Add(DefaultQueryNode);
			DefaultQueryNode = new TreeNode("User Queries");
                        
			foreach(Query Q in Queries)
			{
				qNode = new QTreeNode(Q);
				qNode.ImageIndex = 2;
				qNode.SelectedImageIndex = 2;
				DefaultQueryNode.Nodes.Add(qNode);
			}

			tv.Nodes.Add(DefaultQueryNode);

		}


		public static void FillMainTreeView(TreeView tv, PredBase.Classes.Level l)
		{
			tv.Nodes.Clear();
            
			PTreeNode Root = new PTreeNode(l.Name, l);

			// The whole subtree is built before the root is added to the view.
			writeLevel(Root, l);
            
			tv.Nodes.Add(Root);
		}

		static void writeLevel(PTreeNode n, PredBase.Classes.Level lv)
		{

			PTreeNode t;
			foreach(PredBase.Classes.Level l in lv.SubLevels)
			{
				t = new PTreeNode(l.Name, l);
				n.Nodes.Add(t);
				// Recursion depth equals the depth of the level hierarchy.
				writeLevel(t, l);
			}
		}
	}
}
