using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace PredInterface.Classes
{
	/// <summary>
	///ListViewItem Comparer is a class used to sort ListViewItems of Predictive Source Assessment
	///in proper ascending and descending order.
	/// </summary>
	public class ListViewItemComparer : IComparer 
	{
		/// <summary>
		/// Column to be compared on.
		/// </summary>
		private int col;

		/// <summary>
		/// int representing a left value is greater than a right value
		/// Simplifies the result of IComparer.
		/// </summary>
		private int leftOverRight;

		/// <summary>
		/// int representing a right value is greater than a left value
		/// Simplifies the result of IComparer.
		/// </summary>
		private int rightOverLeft;

		/// <summary>
		///No parameter constructor to compare listview items. 
		///Simply an overload
		/// </summary>
		public ListViewItemComparer() 
		{
			// Ascending by default: a larger number on the left gives -1, so larger values sort
			// first.
			col = 0;
			leftOverRight = -1;
			rightOverLeft = 1;
		}

		/// <summary>
		/// Constructor which sets the column to be compared
		/// Simply an overload
		/// </summary>
		/// <param name="column">column to be compared on</param>
		public ListViewItemComparer(int column) 
		{
			col = column;
			leftOverRight = -1;
			rightOverLeft = 1;
		}

		/// <summary>
		/// Constructor taking in the SortOrder
		/// Simply an overload
		/// </summary>
		/// <param name="o">SortOrder value to determine ascending or descending comparison</param>
		public ListViewItemComparer(SortOrder o) 
		{
			// Any order other than Ascending, None included, takes the reversed pair.
			col = 0;
			if(o.Equals(SortOrder.Ascending))
			{
				leftOverRight = -1;
				rightOverLeft = 1;
			}
			else
			{
				leftOverRight = 1;
				rightOverLeft = -1;
			}
		}

		/// <summary>
		/// Constructor taking in a column and SortOrder
		/// Simply an overload
		/// </summary>
		/// <param name="column">column to be compared on</param>
		/// <param name="o">SortOrder value to determine ascending or descending comparison</param>
		public ListViewItemComparer(int column, SortOrder o) 
		{
			col = column;
			if(o.Equals(SortOrder.Ascending))
			{
				leftOverRight = -1;
				rightOverLeft = 1;
			}
			else
			{
				leftOverRight = 1;
				rightOverLeft = -1;
			}
		}

		/// <summary>
		/// Method that compares two ListViewItems
		/// </summary>
		/// <param name="x">object x</param>
		/// <param name="y">object y</param>
		/// <returns>negative, zeros, positive value representing the order of comparison</returns>
		public int Compare(object x, object y) 
		{
			int rv = 0;
			if(x == null && y == null)
			{
				rv = 0;
			}
			else if(x == null && y != null)
			{
				// A null left item takes the same result as a larger left value, so nulls group
				// with the largest values.
				rv = leftOverRight;
			}
			else if(x != null && y == null)
			{
				rv = rightOverLeft;
			}
			else
			{
				double xResult = 0.0;
				double yResult = 0.0;
				// Both cells must parse under the current culture for a numeric compare; if either
				// fails, both cells are compared as text.
				if(Double.TryParse(((ListViewItem)x).SubItems[col].Text, 
					NumberStyles.Float, 
					null, 
					out xResult) 
					&& Double.TryParse(((ListViewItem)y).SubItems[col].Text, 
					NumberStyles.Float, 
					null, 
					out yResult))
				{
					if(xResult > yResult)
					{
						rv = leftOverRight;
					}
					else if(xResult < yResult)
					{
						rv = rightOverLeft;
					}
					else
					{
						rv = 0;
					}
				}
				else
				{
					rv = String.Compare(((ListViewItem)x).SubItems[col].Text, 
						((ListViewItem)y).SubItems[col].Text);
					// Text order is flipped for Ascending so that it runs the same way as the
					// numbers, e.g. "b" sorts before "a" just as 5 sorts before 3.
					if(leftOverRight == -1)
					{
						rv = -rv;
					}
				}
			}
			return rv;
		}
	}
}
