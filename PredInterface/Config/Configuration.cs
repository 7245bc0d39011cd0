using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.XPath;
using PredBase.Classes;

namespace PredInterface.Config
{
	/// <summary>
	/// This class handles all interaction with the configuration file.
	/// </summary>
	public class Configuration
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="Configuration"/> class.
		/// </summary>
		/// <param name="ConfigDirectoryPath">Config directory path.</param>
		/// <param name="Line">Line.</param>
		public Configuration(string ConfigDirectoryPath, PredInterface.Classes.ProductLine.Products Line)
		{
			_StandardModuleList = new ArrayList();
			_HeuristicModuleList = new ArrayList();
			_ErrorTrendModuleList = new ArrayList();
			_StandardLevelList = new ArrayList();
			_HeuristicLevelList = new ArrayList();
			_ErrorTrendLevelList = new ArrayList();
			_HighColor = new Color();
			_MediumColor = new Color();
			_LowColor = new Color();
			_ConfigDirectoryPath = ConfigDirectoryPath;
			_ConfigFileName = "config.xml";
			// The path is built with a backslash, so it matches only the Windows path layout.
			_ConfigFilePath = _ConfigDirectoryPath + @"\" + _ConfigFileName;
			_Queries = new ArrayList();
			_Line = Line;

		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the configuration data.
		/// </summary>
		public bool GetConfigurationData()
		{
			bool return_val = true;

			//	--Make sure directory exists, if not make it
			DirectoryInfo info = new DirectoryInfo(_ConfigDirectoryPath);
			if(!info.Exists)
			{
				try
				{
					info.Create();
				}
				catch(Exception e)
				{
					// With no directory, defaults are used and no file is written or read.
					SetDefaultValues();
					_ex = e;
					return_val = false;
				}
			}

			//	--Make sure file exists, if not then get defaults and make one
			if(return_val)
			{
				FileInfo f_info = new FileInfo(_ConfigFilePath);
				if(!f_info.Exists)
				{
					SetDefaultValues();
					try
					{
						// A fresh file is written from the defaults, and it is then read back by
						// the step below.
						WriteConfigFile();
					}
					catch(Exception e)
					{
						return_val = false;
						_ex = e;
					}
						
				}

				//	--Read config file
				if(return_val)
				{
					try
					{
						//get defaults in case of accidentally deleted data
						SetDefaultValues();
						ReadConfigFile();
					}
					catch(Exception e)
					{
						// On a failed read everything is reset and the defaults are written over
						// the file; a write failure is ignored so the first exception stays in
						// _ex.
						SetDefaultValues();
						return_val = false;
						_ex = e;
						try
						{
							WriteConfigFile();
						}
						catch{}
					}
				}
			}
				
			return return_val;
		}

		/// <summary>
		/// Writes the config file.
		/// </summary>
		public void WriteConfigFile()
		{
			FileInfo info = new FileInfo(_ConfigFilePath);
			// CreateText truncates an existing file, so a failure partway through leaves a partial
			// file; the writer is closed only on success.
			StreamWriter sw = info.CreateText();
			
			//	--Write opening <Configuration> tag
			sw.WriteLine("<Configuration>");

			//	--Write sourcedir tags	
			sw.Write("<SourceDirectory>");
			sw.Write(System.Security.SecurityElement.Escape(this._SourceDirectory));
			sw.WriteLine("</SourceDirectory>");	
			
			//	--Write outputdir tags
			sw.Write("<OutputDirectory>");
			sw.Write(System.Security.SecurityElement.Escape(this._OutputDirectory));
			sw.WriteLine("</OutputDirectory>");
	
			//	--Write ModuleList tags
			sw.WriteLine("<ModuleList>");

                        //	--Standard
			sw.WriteLine("<Standard>");

			foreach(string s in _StandardModuleList)
			{
				sw.Write("<ModuleColumn>");
				// Column names are written unescaped, unlike the directories and query names, so
				// they must not hold XML markup characters.
				sw.Write(s);
				sw.WriteLine("</ModuleColumn>");
			}

			sw.WriteLine("</Standard>");

			//	--Heuristic
			sw.WriteLine("<Heuristic>");

			foreach(string s in _HeuristicModuleList)
			{
				sw.Write("<ModuleColumn>");
				sw.Write(s);
				sw.WriteLine("</ModuleColumn>");
			}

			sw.WriteLine("</Heuristic>");

			//	--ErrorTrend
			sw.WriteLine("<ErrorTrend>");

			foreach(string s in _ErrorTrendModuleList)
			{
				sw.Write("<ModuleColumn>");
				sw.Write(s);
				sw.WriteLine("</ModuleColumn>");
			}

			sw.WriteLine("</ErrorTrend>");

			sw.WriteLine("</ModuleList>");	

			// --Write LevelList tags
			sw.WriteLine("<LevelList>");

			//	--Standard
			sw.WriteLine("<Standard>");

			foreach(string s in _StandardLevelList)
			{
				sw.Write("<LevelColumn>");
				sw.Write(s);
				sw.WriteLine("</LevelColumn>");
			}

			sw.WriteLine("</Standard>");

			//	--Heuristic
			sw.WriteLine("<Heuristic>");

			foreach(string s in _HeuristicLevelList)
			{
				sw.Write("<LevelColumn>");
				sw.Write(s);
				sw.WriteLine("</LevelColumn>");
			}

			sw.WriteLine("</Heuristic>");

			//	--ErrorTrend
			sw.WriteLine("<ErrorTrend>");

			foreach(string s in _ErrorTrendLevelList)
			{
				sw.Write("<LevelColumn>");
				sw.Write(s);
				sw.WriteLine("</LevelColumn>");
			}

			sw.WriteLine("</ErrorTrend>");

			sw.WriteLine("</LevelList>");

			//	--Write MetricColors tags
			sw.WriteLine("<MetricColors>");
			// Colours are stored as signed ARGB integers, for example opaque red becomes -65536,
			// and ReadConfigFile turns them back with int.Parse.
			sw.WriteLine("<High>" + _HighColor.ToArgb() + "</High>");
			sw.WriteLine("<Medium>" + _MediumColor.ToArgb() + "</Medium>");
			sw.WriteLine("<Low>" + _LowColor.ToArgb() + "</Low>");
			sw.WriteLine("</MetricColors>");

			//	--Write Display Project Errors tags
			sw.Write("<DisplayProjectErrors>");
			sw.Write(this._DisplayProjectErrors.ToString());
			sw.WriteLine("</DisplayProjectErrors>");


			//	--Write Queries tags
			sw.WriteLine("<Queries>");

			foreach(Query query in _Queries)
			{
				sw.WriteLine("<Query>");
				sw.WriteLine("<Name>" + System.Security.SecurityElement.Escape(query.Name) + "</Name>");
				sw.WriteLine("<Filters>");
				foreach(QueryFilter filter in query.Filters)
				{
					sw.WriteLine("<Filter>");
					sw.WriteLine("<MetricName>" + System.Security.SecurityElement.Escape(filter.MetricName) + "</MetricName>");
					sw.WriteLine("<Comparator>" + System.Security.SecurityElement.Escape(filter.Comparator.ToString()) + "</Comparator>");
					// Uses the current culture; double.Parse on reading uses the same culture, so
					// the file is not portable between locales with different decimal separators.
					sw.WriteLine("<Value>" + filter.Value.ToString() + "</Value>");
					sw.WriteLine("</Filter>");
				}
				sw.WriteLine("</Filters>");
				sw.WriteLine("</Query>");

			}

			sw.WriteLine("</Queries>");

			//--write the closing </Configuraton> tag
			sw.WriteLine("</Configuration>");
		

			sw.Close();
		}

		/// <summary>
		/// Handles all actions needed to add a query
		/// </summary>
		/// <param name="ExecuteQuery">out- the query to run if there is one</param>
		/// <returns>true if OK button was clicked on form</returns>
		public bool AddQuery(out Query ExecuteQuery)
		{
			bool ret;
			Query NewQuery = null;
			Forms.frmQueryInterface f = new Forms.frmQueryInterface();
			if(f.ShowDialog() == DialogResult.OK)
			{
                                NewQuery = f.MyQuery;
				ret = AddOrReplaceQuery(NewQuery);
			}
			else
			{
				ret = false;
			}
			f.Dispose();

			if(ret)
			{
				// Execute is read after Dispose; this works only while the form keeps the value in
				// a plain field.
				if(f.Execute == true)
				{
					ExecuteQuery = NewQuery;
				}
				else 
				{
					ExecuteQuery = null;
				}
			}
			else
			{
				ExecuteQuery = null;
			}
			return ret;
		}

		/// <summary>
		/// Opens dialog to replace the selected query
		/// </summary>
		/// <param name="OldQuery">The query to replace</param>
		/// <returns>true if query was edited</returns>
		public bool ReplaceQuery (Query OldQuery, out Query RunQuery)
		{
			bool ret;
			Query NewQuery = null;
			Forms.frmQueryInterface f = new Forms.frmQueryInterface(OldQuery);
			if(f.ShowDialog() == DialogResult.OK)
			{
				// The old query is removed before the name check, so editing a query without
				// renaming it raises no conflict prompt. If the user then declines an overwrite,
				// the old query is put back in its place.
				int index = this._Queries.IndexOf(OldQuery);
				this._Queries.Remove(OldQuery);
                NewQuery = f.MyQuery;
				ret = AddOrReplaceQuery(NewQuery);
				if (!ret && index >= 0)
				{
					this._Queries.Insert(index, OldQuery);
				}
			}
			else
			{
				ret = false;
			}
			f.Dispose();

			if(ret)
			{
				if(f.Execute == true)
				{
					RunQuery = NewQuery;
				}
				else 
				{
					RunQuery = null;
				}
			}
			else
			{
				RunQuery = null;
			}
			return ret;
		}


		/// <summary>
		/// Deletes the selected query
		/// </summary>
		/// <param name="OldQuery">The query to delete</param>
		/// <returns>true if deleted</returns>
		public bool DeleteQuery(Query OldQuery)
		{
			bool Deleted = false;
			DialogResult dr = MessageBox.Show("Are you sure you want to delete the selected query?", 
				"Delete Query", 
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question);
			

			if(dr == DialogResult.Yes)
			{
				this._Queries.Remove(OldQuery);
				Deleted = true;
			}

			return Deleted;
		}

		/// <summary>
		/// Adds the new query to the query list, if there is a query
		/// that has the same name it promts the user to replace it or not.
		/// </summary>
		/// <param name="NewQuery">The query to add</param>
		/// <returns>true if query was added</returns>
		private bool AddOrReplaceQuery(Query NewQuery)
		{
			bool ret = true;
			Query ToRemove = null;

			foreach(Query query in _Queries)
			{
				// Names are compared case sensitively, so queries differing only in case can both
				// exist.
				if(query.Name.Equals(NewQuery.Name))
				{
					DialogResult dr = MessageBox.Show("This query has the same name as an already existing query. Do you want to overwrite the currently existing query?",
						"Query Name Conflicts",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question);

					if(dr == DialogResult.Yes)
					{
						ToRemove = query;
						break;
					}
					else
					{
						// Declining does not stop the loop, so each later duplicate name prompts
						// again, and any No blocks the add.
						ret = false;
						
					}
				}
			}

			if(ret == true)
			{
				if(ToRemove != null)
				{
					// The match is removed after the loop, because changing _Queries while
					// enumerating it would throw.
					_Queries.Remove(ToRemove);
				}
				this._Queries.Add(NewQuery);
			}

			return ret;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Sets all default configuration settings.
		/// </summary>
		private void SetDefaultValues()
		{
			
			
			SetFileLocationDefaults();
			SetModuleColumnDefaults();
			SetLevelColumnDefaults();
			SetColorDefaults();
			SetDisplayProjectErrorsDefault();
			SetQuerySettingsDefault();
		}

		/// <summary>
		/// Reads the config file.
		/// </summary>
		private void ReadConfigFile()
		{
			//	--load config document
			XmlDocument doc = new XmlDocument();
			// No resolver means external entities and DTDs referenced by the file are never
			// fetched.
			doc.XmlResolver = null;
			doc.Load(_ConfigFilePath);
			
			//	--Get the configuration root
			XmlNode Configuration = doc.SelectSingleNode("Configuration");

			//	--read its subnodes
			foreach(XmlNode n in Configuration.ChildNodes)
			{

                		
	
				if(n.Name.ToLower() == "sourcedirectory")
				{
					_SourceDirectory = n.InnerText;
				}
				else if(n.Name.ToLower() == "outputdirectory")
				{
					_OutputDirectory = n.InnerText;
				}
				else if(n.Name.ToLower() == "modulelist")
				{
					XmlNode Modules;
					XmlNodeList columns;

					//Read standard columns
					Modules = n.SelectSingleNode("Standard");
					columns = Modules.SelectNodes("ModuleColumn");
					_StandardModuleList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_StandardModuleList.Add(colnode.InnerText);
					}

					//Read heuristic columns
					Modules = n.SelectSingleNode("Heuristic");
					columns = Modules.SelectNodes("ModuleColumn");
					_HeuristicModuleList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_HeuristicModuleList.Add(colnode.InnerText);
					}
					
					//Read Error trend columns
					Modules = n.SelectSingleNode("ErrorTrend");
					columns = Modules.SelectNodes("ModuleColumn");
					_ErrorTrendModuleList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_ErrorTrendModuleList.Add(colnode.InnerText);
					}

				}
				else if(n.Name.ToLower() == "levellist")				
				{
					XmlNode Levels;
					XmlNodeList columns;
							
					//Read standard columns
					Levels = n.SelectSingleNode("Standard");
					columns = Levels.SelectNodes("LevelColumn");
					_StandardLevelList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_StandardLevelList.Add(colnode.InnerText);
					}

					//Read Heuristic Level Columns
					Levels = n.SelectSingleNode("Heuristic");
					columns = Levels.SelectNodes("LevelColumn");
					_HeuristicLevelList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_HeuristicLevelList.Add(colnode.InnerText);
					}
					
					//Read Error Trend Level Columns
					Levels = n.SelectSingleNode("ErrorTrend");
					columns = Levels.SelectNodes("LevelColumn");
					_ErrorTrendLevelList.Clear();
					foreach(XmlNode colnode in columns)
					{
						_ErrorTrendLevelList.Add(colnode.InnerText);
					}
				}
				else if(n.Name.ToLower() == "metriccolors")
				{
					foreach(XmlNode ch in n.ChildNodes)
					{
						if(ch.Name.ToLower() == "high")
						{
							// FromArgb keeps the alpha byte, so a value written by ToArgb comes
							// back unchanged.
							_HighColor = Color.FromArgb(int.Parse(ch.InnerText));
						}
						else if(ch.Name.ToLower() == "medium")
						{
							_MediumColor = Color.FromArgb(int.Parse(ch.InnerText));
						}
						else if(ch.Name.ToLower() == "low")
						{
							_LowColor = Color.FromArgb(int.Parse(ch.InnerText));
						}
					}
				}
					
				else if(n.Name.ToLower() == "displayprojecterrors")
				{
					string s = n.InnerText;
					// Any text other than "false", including empty, turns the option on.
					if(s.ToLower().Equals("false"))
					{
						_DisplayProjectErrors = false;
					}
					else
					{
						_DisplayProjectErrors = true;
					}
				}
				else if(n.Name.ToLower() == "queries")
				{

					XmlNodeList ql = n.SelectNodes("Query");

					// Queries are appended to whatever the list already holds, so SetDefaultValues
					// must clear it first or each read would duplicate them.
					foreach(XmlNode query in ql)
					{
						string name = "";

						// A missing Name gives an empty name, but a missing Filters, MetricName,
						// Comparator or Value throws and discards the whole file.
						XmlNode q = query.SelectSingleNode("Name");
						if (q != null)
						{
							name = q.InnerText;
						}

						ArrayList NewFilters = new ArrayList();

						XmlNode filterset = query.SelectSingleNode("Filters");
						XmlNodeList filters = filterset.SelectNodes("Filter");

						foreach(XmlNode f in filters)
						{
							string	metric_name = "",
								comp = "",
								val = "";

							q = f.SelectSingleNode("MetricName");
							metric_name = q.InnerText;
							q = f.SelectSingleNode("Comparator");
							comp = q.InnerText;
							q = f.SelectSingleNode("Value");
							val = q.InnerText;

							NewFilters.Add(new QueryFilter(metric_name, PredBase.Classes.RelationalOperator.Parse(comp), double.Parse(val)));

						}

						this._Queries.Add(new Query(name, (QueryFilter[])NewFilters.ToArray(typeof(QueryFilter))));

					}

                                                                
				}
			}
			
		}

		/// <summary>
		/// Sets the color defaults.
		/// </summary>
		private void SetColorDefaults()
		{
			_HighColor = Classes.DefaultConfiguration.HighColor;
			_MediumColor = Classes.DefaultConfiguration.MediumColor;
			_LowColor = Classes.DefaultConfiguration.LowColor;
		}

		/// <summary>
		/// Sets the file location defaults.
		/// </summary>
		private void SetFileLocationDefaults()
		{
			_SourceDirectory = Classes.DefaultConfiguration.SourceDirectory;
			_OutputDirectory = Classes.DefaultConfiguration.OutputDirectory;
		}

		/// <summary>
		/// Sets the module column defaults.
		/// </summary>
		private void SetModuleColumnDefaults()
		{
			//--Standard
			this._StandardModuleList.Clear();
			// Lite uses its own standard column set; every other product line gets the Pro
			// columns.
			if(_Line.Equals(Classes.ProductLine.Products.Lite))
			{
				foreach(string s in Classes.DefaultConfiguration.ModuleColumnsLite)
				{
					this._StandardModuleList.Add(s);
				}
			}
			else
			{
                foreach(string s in Classes.DefaultConfiguration.ModuleColumnsProStandard)
				{
					this._StandardModuleList.Add(s);
				}
			}

			//--Heuristic
			this._HeuristicModuleList.Clear();
			foreach(string s in Classes.DefaultConfiguration.ModuleColumnsProHeuristic)
			{
				this._HeuristicModuleList.Add(s);
			}

			//--ErrorTrend
			this._ErrorTrendModuleList.Clear();
			foreach(string s in Classes.DefaultConfiguration.ModuleColumnsProErrorTrend)
			{
				this._ErrorTrendModuleList.Add(s);
			}
		}

		/// <summary>
		/// Sets the level column defaults.
		/// </summary>
		private void SetLevelColumnDefaults()
		{
			//	--Standard
			this._StandardLevelList.Clear();
			if(_Line.Equals(Classes.ProductLine.Products.Lite))
			{
				foreach(string s in Classes.DefaultConfiguration.LevelColumnsLite)
				{
					this._StandardLevelList.Add(s);
				}
			}
			else
			{
				foreach(string s in Classes.DefaultConfiguration.LevelColumnsPro)
				{
					this._StandardLevelList.Add(s);
				}
			}


			//--Heuristic
			this._HeuristicLevelList.Clear();
			// Heuristic and error trend level columns always use the Pro set, whatever the product
			// line.
			foreach(string s in Classes.DefaultConfiguration.LevelColumnsPro)
			{
				this._HeuristicLevelList.Add(s);
			}

			//--Error Trend
			this._ErrorTrendLevelList.Clear();
			foreach(string s in Classes.DefaultConfiguration.LevelColumnsPro)
			{
				this._ErrorTrendLevelList.Add(s);
			}
		}
		
		/// <summary>
		/// Sets the display project errors default.
		/// </summary>
		private void SetDisplayProjectErrorsDefault()
		{
			_DisplayProjectErrors = Classes.DefaultConfiguration.DisplayProjectErrors;
		}

		private void SetQuerySettingsDefault()
		{
			this._Queries.Clear();
		}

		#endregion

		#region Private Fields

		private string			_SourceDirectory,
								_OutputDirectory,
								_ConfigDirectoryPath,
								_ConfigFileName,
								_ConfigFilePath;
		private ArrayList		_StandardModuleList,
								_StandardLevelList,
								_HeuristicModuleList,
								_HeuristicLevelList,
								_ErrorTrendModuleList,
								_ErrorTrendLevelList;

		private Color			_HighColor,
								_MediumColor,
								_LowColor;

		private bool			_DisplayProjectErrors;

		private ArrayList		_Queries;
		
		private Exception		_ex;
		private Classes.ProductLine.Products		_Line;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the exception encountered within.
		/// </summary>
		/// <value>The _ex.</value>
		public Exception ex
		{
			get{return _ex;}
		}

		/// <summary>
		/// Gets the config directory path.
		/// </summary>
		/// <value>The config directory path.</value>
		public string ConfigDirectoryPath
		{
			get{return _ConfigDirectoryPath;}
		}

		/// <summary>
		/// Sets and gets the source directory
		/// </summary>
		public string SourceDirectory
		{
			get{return _SourceDirectory;}
			set{_SourceDirectory = value;}
		}

		/// <summary>
		/// Sets and gets the output directory
		/// </summary>
		public string OutputDirectory
		{
			get{return _OutputDirectory;}
			set{_OutputDirectory = value;}
		}

		/// <summary>
		/// Gets the standard module list.
		/// </summary>
		public ArrayList StandardModuleList
		{
			get{return _StandardModuleList;}
		}

		/// <summary>
		/// Gets the heuristic module list.
		/// </summary>
		public ArrayList HeuristicModuleList
		{
			get{return _HeuristicModuleList;}
		}

		/// <summary>
		/// Gets the error trend module list.
		/// </summary>
		public ArrayList ErrorTrendModuleList
		{
			get{return _ErrorTrendModuleList;}
		}

		/// <summary>
		/// Gets the standard level list.
		/// </summary>
		public ArrayList StandardLevelList
		{
			get{return _StandardLevelList;}
		}

		/// <summary>
		/// Gets the heuristic level list.
		/// </summary>
		public ArrayList HeuristicLevelList
		{
			get{return _HeuristicLevelList;}
		}

		/// <summary>
		/// Gets the error trend level list.
		/// </summary>
		public ArrayList ErrorTrendLevelList
		{
			get{return _ErrorTrendLevelList;}
		}

		/// <summary>
		/// Gets and sets the high color.
		/// </summary>
		/// <value>The high color.</value>
		public Color HighColor
		{
			get{return _HighColor;}
			set{_HighColor = value;}
		}

		/// <summary>
		/// Gets and sets the medium color.
		/// </summary>
		/// <value>The medium color.</value>
		public Color MediumColor
		{
			get{return _MediumColor;}
			set{_MediumColor = value;}
		}

		/// <summary>
		/// Gets and sets the low color.
		/// </summary>
		/// <value>The low color.</value>
		public Color LowColor
		{
			get{return _LowColor;}
			set{_LowColor = value;}
		}

		/// <summary>
		/// Gets and sets whether or not the tool should display the project errors.
		/// </summary>
		/// <value><c>true</c> if [display project errors]; otherwise, <c>false</c>.</value>
		public bool DisplayProjectErrors
		{
			get{return _DisplayProjectErrors;}
			set{_DisplayProjectErrors = value;}
		}


		/// <summary>
		/// Gets the queries saved in this config
		/// </summary>
		public Query[] Queries
		{
			get 
			{ 
				// Returns a new array each time, so changing it does not change the stored list,
				// though the Query objects are shared.
				return (Query[])_Queries.ToArray(typeof(Query));
			}
		}

		#endregion
	}
}
