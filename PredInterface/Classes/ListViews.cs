using System;
using System.Collections;
using System.Windows.Forms;
using PredBase;
using PredBase.Classes;
using PredBase.DataCommunications;
using PredInterface.Config;

namespace PredInterface.Classes
{
	/// <summary>
	/// ListViews is a class that performs fill/sort/compare operations on
	/// ListViewItems and ListViews.
	/// </summary>
	public class ListViews 
	{
		/// <summary>
		/// OutPut Error title definitions
		/// </summary>
		private const string CSVFileErrorCaption = 
			"CSV File Could Not Be Saved";
		private const string ExcelFileErrorCaption = 
			"Excel File Could Not Be Saved";

		/// <summary>
		/// Method that adds level entries to a ListView based on a tree node.
		/// </summary>
		/// <param name="lv">listview to add level entries to</param>
		/// <param name="node">node of the tree to list the sublevels of</param>
		/// <param name="Config">configuration file object</param>
		public static void fillLevels(ListView lv, TreeNode node, 
			Configuration Config)
		{
			// The cast throws if the tree node is not a PTreeNode.
			PTreeNode ptNode = (PTreeNode)node;
			lv.Items.Clear();
			if(ptNode.levels.SubLevels.Count > 0)
			{
				foreach(PredBase.Classes.Level l in ptNode.levels.SubLevels)
				{
					lv.Items.Add(makeLevelListViewItem(ptNode, l, lv, Config));
				}
			}
			foreach(ColumnHeader ch in lv.Columns)
			{
				// A width of -2 sizes each column to fit both its header and its contents.
				ch.Width = -2;
			}
		}

		/// <summary>
		/// Saves the current list of listview items (that are visible) as a spreadsheet in excel format
		/// </summary>
		/// <param name="FileName"></param>
		/// <param name="ColumnList"></param>
		/// <param name="WorkSheetName"></param>
		/// <param name="CodeModules"></param>
		public static void ExportModuleListViewToExcel(string FileName, ArrayList ColumnList,
			string WorkSheetName, CodeModule[] CodeModules, bool ShowHighRisk, bool ShowMedRisk, bool ShowLowRisk)
		{
			PredBase.DataCommunications.WriteExcel excelapp = 
				new PredBase.DataCommunications.WriteExcel(FileName, 
				ShowHighRisk, ShowMedRisk, ShowLowRisk);
			// The writer takes the risk filters itself, so the file is filtered by the flags
			// passed in and not by the items in the list view.
			bool success = excelapp.ExportModuleListView(ColumnList, 
				WorkSheetName, CodeModules);
			if(!success)
			{
				DisplayErrorMessage(FileName, ExcelFileErrorCaption);
			}
		}

		/// <summary>
		/// Saves the current list of listview items (that are visible) as a csv file format
		/// </summary>
		/// <param name="FileName"></param>
		/// <param name="ColumnList"></param>
		/// <param name="WorkSheetName"></param>
		/// <param name="CodeModules"></param>
		public static void ExportModuleListViewToCSV(string FileName, ArrayList ColumnList,
			string WorkSheetName, CodeModule[] CodeModules, bool ShowHighRisk, bool ShowMedRisk, bool ShowLowRisk)
		{
			// open the csv file to write the data to
			PredBase.DataCommunications.WriteCSV csvapp = 
				new PredBase.DataCommunications.WriteCSV(FileName, 
				ShowHighRisk, ShowMedRisk, ShowLowRisk);

			// export it to csv
			bool success = csvapp.ExportModuleListView(ColumnList, 
				WorkSheetName, CodeModules);
			if(!success)
			{
				DisplayErrorMessage(FileName, CSVFileErrorCaption);
			}
		}

		/// <summary>
		/// Displays an error message that a file could not be written
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="caption"></param>
		private static void DisplayErrorMessage(string filename, string caption)
		{
			MessageBox.Show("File: " + filename + " could not be written.  " 
				+ "Check to ensure that the file is not currently open, and that adequate" +
				" disk space is available.\n", caption, 
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Adds a set of code modules to a list view
		/// </summary>
		/// <param name="lv">List view to add code modules to</param>
		/// <param name="Modules">code modules to be added to list view</param>
		/// <param name="Config">configuration object</param>
		/// <param name="showHigh">should high risk modules be listed</param>
		/// <param name="showMedium">should medium risk modules be listed</param>
		/// <param name="showLow">should low risk modules be listed</param>
		public static void fillModules(ListView lv, CodeModule[] Modules, 
			Configuration Config, bool showHigh, bool showMedium, bool showLow)
		{
			lv.Items.Clear();
			if(Modules.Length > 0)
			{
				foreach(CodeModule m in Modules)
				{
					ListViewItem currentItem = makeModuleListViewItem(m, lv, 
						Config, showHigh, showMedium, showLow);
					// A null item means the module's risk is filtered out, so it is left out of
					// the list.
					if(currentItem != null) 
					{
						lv.Items.Add(currentItem);
					}
				}
			}
			foreach(ColumnHeader ch in lv.Columns)
			{
				// The module name column keeps its width; every other column is resized to fit.
				if(!ch.Text.Equals(MetricConstants.ModuleName))
				{
					ch.Width = -2;
				}
			}
		}

		/// <summary>
		/// Method that adds all of the appropriate column headers to a ListView.
		/// </summary>
		/// <param name="Lvls">listview used to list levels</param>
		/// <param name="Config">Configuration object that specifies the list of columns</param>
		public static void fillLevelColumnHeaders(ListView Lvls, 
			Configuration Config, Project.Mode CurrentMode)
		{
			ArrayList colNames = null;
			Lvls.Columns.Clear();
			// Any mode that is neither Standard nor Heuristic falls through to the Error Trend
			// list.
			if(CurrentMode.Equals(Project.Mode.Standard))
			{
				colNames = Config.StandardLevelList; 
			}
			else if(CurrentMode.Equals(Project.Mode.Heuristic))
			{
				colNames = Config.HeuristicLevelList; 
			}
			else
			{
				colNames = Config.ErrorTrendLevelList;
			}
			foreach(string s in colNames)
			{
				Lvls.Columns.Add(s, 200, HorizontalAlignment.Left);
			}
		}

		/// <summary>
		/// Function to populate column headers for the list of code modules
		/// </summary>
		/// <param name="Mods"></param>
		/// <param name="Config"></param>
		public static void fillModuleColumnHeaders(ListView Mods, Configuration Config,
			Project.Mode CurrentMode)
		{
			ArrayList colNames = null;
			Mods.Columns.Clear();
			if(CurrentMode.Equals(Project.Mode.Standard))
			{
				colNames = Config.StandardModuleList; 
			}
			else if(CurrentMode.Equals(Project.Mode.Heuristic))
			{
				colNames = Config.HeuristicModuleList; 
			}
			else
			{
				colNames = Config.ErrorTrendModuleList;
			}
			foreach(string s in colNames)
			{
				Mods.Columns.Add(s, 200, HorizontalAlignment.Left);
			}
		}

		/// <summary>
		/// Creates a ListViewItem to represent a level with.
		/// </summary>
		/// <param name="node">TreeNode this LevelListViewItem is associated with</param>
		/// <param name="l">Level to make the LevelListViewItem from</param>
		/// <param name="lv">ListView to add items to</param>
		/// <param name="Config">Configuration object that specifies metric columns</param>
		/// <returns></returns>
		private static ListViewItem makeLevelListViewItem(PTreeNode node, PredBase.Classes.Level l, 
			ListView lv, Configuration Config)
		{
			// The first column fills item.Text and each later column adds a sub-item, so the
			// sub-items keep the same order as the columns.
			bool first = true;
			LevelListViewItem item = new LevelListViewItem();
			ListViewItem.ListViewSubItem levelNameItem = null;
			// Links the row to the child tree node whose text matches the level name; if none
			// matches, Node stays null.
			foreach(TreeNode tempNode in node.Nodes)
			{
				if(tempNode.Text.Equals(l.Name))
				{
					item.Node = tempNode;
					break;
				}
			}
			// Needed so that the colour set on a single sub-item below is shown instead of the row
			// style.
			item.UseItemStyleForSubItems = false;
			foreach(ColumnHeader c in lv.Columns)
			{
				if(c.Text.Equals(MetricConstants.LevelName))
				{
					if(!first)
					{
						levelNameItem = item.SubItems.Add(l.Name);
					}
					else
					{
						item.Text = l.Name;
						first = false;
					}
				}
				else
				{
					bool found = false;
					foreach(Metric m in l.Metrics)
					{
						if(m.Name.Equals(c.Text))
						{
							if(!first)
							{
								item.SubItems.Add(m.MetricValue.ToString());
							}
							else
							{
								item.Text = m.MetricValue.ToString();
								first = false;
							}
							found = true;
							break;
						}
					}
					if(!found)
					{
						if(!first)
						{
							// A metric the level does not have shows "--", so the row still has
							// one cell per column.
							item.SubItems.Add("--");
						}
						else
						{
							item.Text = "--";
							first = false;
						}
					}
				}
			}
			// set color of the level name to its risk
			if(levelNameItem != null)
			{
				// Any risk other than High or Medium, negative values included, is
				// shown as low.
				if(l.Risk == (int)RiskLevels.RiskLevel.High)
				{
					levelNameItem.BackColor = Config.HighColor;
				}
				else if(l.Risk == (int)RiskLevels.RiskLevel.Medium)
				{
					levelNameItem.BackColor = Config.MediumColor;
				}
				else
				{
					levelNameItem.BackColor = Config.LowColor;
				}
			}
			else
			{
				if(l.Risk == (int)RiskLevels.RiskLevel.High)
				{
					item.BackColor = Config.HighColor;
				}
				else if(l.Risk == (int)RiskLevels.RiskLevel.Medium)
				{
					item.BackColor = Config.MediumColor;
				}
				else
				{
					item.BackColor = Config.LowColor;
				}
			}
			return item;
		}

		/// <summary>
		/// Function to create a module list view item based on a code module object
		/// </summary>
		/// <param name="m"></param>
		/// <param name="lv"></param>
		/// <param name="Config"></param>
		/// <param name="showHigh"></param>
		/// <param name="showMedium"></param>
		/// <param name="showLow"></param>
		/// <returns></returns>
		private static ListViewItem makeModuleListViewItem(CodeModule m, 
			ListView lv, Configuration Config, bool showHigh, 
			bool showMedium, bool showLow)
		{
			ModuleListViewItem item = new ModuleListViewItem();
			ListViewItem.ListViewSubItem moduleNameItem = null;
			bool first = true;
			item.module = m;
			item.UseItemStyleForSubItems = false;
			foreach(ColumnHeader c in lv.Columns)
			{
				if(c.Text.Equals(MetricConstants.ModuleName))
				{
					if(!first)
					{
						moduleNameItem = item.SubItems.Add(m.Name);
					}
					else
					{
						item.Text = m.Name;
						first = false;
					}
				}
				else if(c.Text.Equals(MetricConstants.LevelPath))
				{
					if(!first)
					{
						item.SubItems.Add(m.LevelPath);
					}
					else
					{
						item.Text = m.LevelPath;
						first = false;
					}
				}
				else if(c.Text.Equals(MetricConstants.Filename))
				{
					if(!first)
					{
						item.SubItems.Add(m.FileName);
					}
					else
					{
						item.Text = m.FileName;
						first = false;
					}
				}
				else
				{
					bool found = false;
					foreach(Metric met in m.Metrics)
					{
						if(met.Name.Equals(c.Text))
						{
							if(!first)
							{
								// "f" gives fixed-point text with the culture's default number of
								// decimals, e.g. 3.5 becomes "3.50"; it is this text that the
								// comparer parses back to a number.
								item.SubItems.Add(met.MetricValue.ToString("f"));
								if(met.Risk == (int)RiskLevels.RiskLevel.High)
								{
									item.SubItems[item.SubItems.Count - 1].BackColor = Config.HighColor;
								}
								else if(met.Risk == (int)RiskLevels.RiskLevel.Medium)
								{
									item.SubItems[item.SubItems.Count - 1].BackColor = Config.MediumColor;
								}
								else
								{
									item.SubItems[item.SubItems.Count - 1].BackColor = Config.LowColor;
								}
							}
							else
							{
								item.Text = met.MetricValue.ToString("f");
								first = false;
								if(met.Risk == (int)RiskLevels.RiskLevel.High)
								{
									item.BackColor = Config.HighColor;
								}
								else if(met.Risk == (int)RiskLevels.RiskLevel.Medium)
								{
									item.BackColor = Config.MediumColor;
								}
								else
								{
									item.BackColor = Config.LowColor;
								}
							}
							found = true;
							break;
						}
					}
					if(!found)
					{
						if(!first)
						{
							item.SubItems.Add("--");
						}
						else
						{
							item.Text = "--";
							first = false;
						}
					}
				}
			}
			if(moduleNameItem != null)
			{
				if(m.Risk == (int)RiskLevels.RiskLevel.High)
				{
					moduleNameItem.BackColor = Config.HighColor;
				}
				else if(m.Risk == (int)RiskLevels.RiskLevel.Medium)
				{
					moduleNameItem.BackColor = Config.MediumColor;
				}
				else
				{
					moduleNameItem.BackColor = Config.LowColor;
				}
			}
			else
			{
				if(m.Risk == (int)RiskLevels.RiskLevel.High)
				{
					item.BackColor = Config.HighColor;
				}
				else if(m.Risk == (int)RiskLevels.RiskLevel.Medium)
				{
					item.BackColor = Config.MediumColor;
				}
				else
				{
					item.BackColor = Config.LowColor;
				}
			}
			// The item is fully built before the filter is applied; null is returned when the
			// module's risk level is hidden.
			if(m.Risk == (int)RiskLevels.RiskLevel.High)
			{
				if(!showHigh)
				{
					item = null;
				}
			}
			else if(m.Risk == (int)RiskLevels.RiskLevel.Medium)
			{
				if(!showMedium)
				{
					item = null;
				}
			}
			else
			{
				if(!showLow)
				{
					item = null;
				}
			}
			return item;
		}
	}
}
