using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Xml;
using PredBase.Classes;

namespace PredBase.DataCommunications
{
	/// <summary>
	/// Builds the project tree from the project XML held in a memory stream. Call ReadProjectXml
	/// once before reading RootLevel, thresholds or mode values, since they stay at their defaults
	/// until then.
	/// </summary>
	public class ReadXml
	{
		private Level		_rootLevel;
		private int			_CurrentMode;
		private int			_DevelopmentCycle;
		private DateTime	_HeuristicLastRun;
		private bool		_HeuristicModeValid;
		private ArrayList	_HeuristicThresholds;
		private MemoryStream _ms;
		private int			_levelsRead;

		public int CurrentMode
		{
			get { return _CurrentMode; }
		}

		public int DevelopmentCycle
		{
			get { return _DevelopmentCycle; }
		}

		public DateTime HeuristicLastRun 
		{
			get { return _HeuristicLastRun; }
		}

		public bool HeuristicModeValid
		{
			get { return _HeuristicModeValid; }
		}

		/// <summary>
		/// Returns a new array on each call, so callers can change it without touching the list
		/// kept here.
		/// </summary>
		public Threshold[] HeuristicThresholds 
		{
			get { return (Threshold[])_HeuristicThresholds.ToArray( typeof(Threshold) ); }
		}

		public Level RootLevel
		{
			get { return _rootLevel; }
		}

		public int LevelsRead
		{
			get { return _levelsRead; }
		}

		private bool _hadError;

		public bool hadError
		{
			get { return _hadError; }
		}

		private Exception _e;

		public Exception e
		{
			get { return _e; }
		}

		/// <summary>
		/// The stream must be positioned at the start of the XML, as ReadZip.Read leaves it,
		/// because Load reads from the current position.
		/// </summary>
		public ReadXml(MemoryStream ms)
		{
			_ms = ms;
			_levelsRead = 0;
			_hadError = false;
			_HeuristicThresholds = new ArrayList();
		}

		public void ReadProjectXml()
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, DTDs and external entities named in the archive's XML are never
			// fetched.
			xmlDoc.XmlResolver = null;

			_levelsRead = 0;
			
			// Any error while reading, a parse error or a missing or malformed element, is recorded
			// in hadError and e and the method returns, so the caller reads them once its thread
			// has ended.
			try 
			{
				xmlDoc.Load(_ms);

				// The root element must be Project and it must hold a Level. Otherwise Project or
				// levelNode is null and the calls below throw NullReferenceException.
				XmlNode Project = xmlDoc.SelectSingleNode("Project");
				XmlNode node;

				// A missing LastModeUsed or DevelopmentCycle means 0. A value that is present but not
				// an integer throws FormatException.
				node = Project.SelectSingleNode("LastModeUsed");
				if (node != null) 
				{
					_CurrentMode = Int32.Parse(node.InnerText);
				}
				else 
				{
					_CurrentMode = 0;
				}

				node = Project.SelectSingleNode("DevelopmentCycle");
				if (node != null)
				{
					_DevelopmentCycle = Int32.Parse(node.InnerText);
				}
				else
				{
					_DevelopmentCycle = 0;
				}

				XmlNode Thresholds = Project.SelectSingleNode("Thresholds");
				if (Thresholds != null)
				{
					GetThresholds(Thresholds);
				}
			
				// Only the first top-level Level is read as the root, and it gets an empty parent
				// path. Its sublevels then take their paths from its ChildPath.
				XmlNode levelNode = Project.SelectSingleNode("Level");
				_rootLevel = GetLevelInfo(levelNode, "");
			
				XmlRecurseLevel(levelNode, _rootLevel);
			}
			catch (Exception exc)
			{
				_hadError = true;
				_e = exc;
			}
		}

		/// <summary>
		/// CurrentStatus, LastRunDate and Metrics are all required once Thresholds is present. If
		/// any is missing, InnerText is read on null and throws.
		/// </summary>
		private void GetThresholds(XmlNode node) 
		{
			XmlNode ThresholdNode = node.SelectSingleNode("CurrentStatus");
			_HeuristicModeValid = Boolean.Parse(ThresholdNode.InnerText);

			ThresholdNode = node.SelectSingleNode("LastRunDate");
			_HeuristicLastRun = ParseDate(ThresholdNode.InnerText);

			ThresholdNode = node.SelectSingleNode("Metrics");
			XmlGetThresholdMetricRanges(ThresholdNode);

		}

		private void XmlGetThresholdMetricRanges(XmlNode node) 
		{

			XmlNodeList MetricList = node.SelectNodes("Metric");
			ArrayList NewThresholds = new ArrayList();
			Threshold NewThreshold;

			foreach (XmlNode MetricNode in MetricList) 
			{
				NewThreshold = GetRangeInfo(MetricNode);
				NewThresholds.Add(NewThreshold);
			}

			// The list is replaced as a whole, not appended to, so reading again does not
			// duplicate thresholds.
			_HeuristicThresholds = NewThresholds;
		}
		
		/// <summary>
		/// The function recurses on a given Level node to parse the tree for the project.
		/// </summary>
		/// <param name="v_node">The node to recurse downward on</param>
		/// <param name="v_currentLevel">The current level which was already created.  Used to place sublevels in</param>
		private void XmlRecurseLevel(XmlNode v_node, Level v_currentLevel)
		{			
			// increment the number of levels read
			_levelsRead++;

			// init a temp level node to hold a node which is about to be created
			Level tempLevel;

			// get the metrics for this level
			XmlNode MetricsNode = v_node.SelectSingleNode("Metrics");
			// Metrics are added before sublevels and modules, and sublevels are read depth first
			// in document order. LevelsRead counts every level visited, including the root.
			XmlGetMetrics(MetricsNode, v_currentLevel);

			// get the list of the sublevels under the current level
			XmlNodeList LevelList = v_node.SelectNodes("Level");

			// if there are sublevels, then parse them
			if (LevelList.Count > 0)
			{
				// for each of the sublevels
				foreach (XmlNode LevelNode in LevelList)
				{						
					// create a new level to house this info
					tempLevel = GetLevelInfo(LevelNode, v_currentLevel.ChildPath);

					// add the new level to the current levels list of sublevels
					v_currentLevel.AddSubLevel(tempLevel);

					// recurse on down to the next level
					XmlRecurseLevel(LevelNode, tempLevel);
				}
			}

			// parse the modules which are in this level (doesn't need to be in an else clause since tree won't allow
			// a level to have both module and sublevels)
			XmlNode ModuleNode = v_node.SelectSingleNode("Modules");
			// A level with no Modules element passes null here, which XmlGetModules ignores.
			XmlGetModules(ModuleNode, v_currentLevel);
		}
		
		/// <summary>
		/// This function is used to retrieve the modules from the xml file, and add them to
		/// a current level.
		/// </summary>
		/// <param name="node">The node which contains the modules</param>
		/// <param name="currentLevel">The level which the modules will be contained in</param>
		private void XmlGetModules(XmlNode node, Level currentLevel)
		{
			if (node != null)
			{
				// get the list of the modules
				XmlNodeList ModuleList = node.SelectNodes("CodeModule");

				// declare the temp module
				CodeModule tempModule;

				// obtain the list of metrics on the current module
				XmlNode MetricsNode;

				// obtain the list of errors on the current module
				XmlNode ErrorsNode;

				// for each of the modules
				foreach (XmlNode ModuleNode in ModuleList)
				{	
					// create a new code module to house this info
					tempModule = GetModuleInfo(ModuleNode, currentLevel.FilePath, currentLevel.ChildPath);

					// add the module to the current level
					currentLevel.AddModule(tempModule);

					// parse the metrics and add them to the module
					MetricsNode = ModuleNode.SelectSingleNode("Metrics");
					XmlGetMetrics(MetricsNode, tempModule);

					// parse the errors and add them to the module
					ErrorsNode = ModuleNode.SelectSingleNode("Errors");
					XmlGetErrors(ErrorsNode, tempModule);
				}
			}
		}

		/// <summary>
		/// This function is used to retrieve the matrics from the xml file and to add them to the
		/// current codemodule.
		/// </summary>
		/// <param name="node">The Metric node</param>
		/// <param name="mod">The module which the metrics will belong to.</param>
		private void XmlGetMetrics(XmlNode node, CodeModule mod)
		{
			if (node != null)
			{
				// retrieve the list of metrics underneath 
				XmlNodeList MetricList = node.SelectNodes("Metric");

				// init the temp metric
				Metric tempMetric;

				// for each of the metrics which are in the list
				foreach (XmlNode MetricNode in MetricList)
				{
					// create a new metric to house the data
					tempMetric = GetMetricInfo(MetricNode);

					// add the metric to the module
					mod.AddMetric(tempMetric);
				}
			}
		}

		/// <summary>
		/// This function is used to retrieve the matrics from the xml file and to add them to the
		/// current level.
		/// </summary>
		/// <param name="node">The Metric node</param>
		/// <param name="lev">The level which the metrics will belong to.</param>
		private void XmlGetMetrics(XmlNode node, Level lev)
		{
			if (node != null)
			{
				// retrieve the list of metrics underneath 
				XmlNodeList MetricList = node.SelectNodes("Metric");

				// init the temp metric
				Metric tempMetric;

				// for each of the metrics which are in the list
				foreach (XmlNode MetricNode in MetricList)
				{
					// create a new metric to house the data
					tempMetric = GetMetricInfo(MetricNode);

					// add the metric to the level
					lev.AddMetric(tempMetric);
				}
			}
		}

		/// <summary>
		/// This function is used to retrieve the errors from the xml file and to add them to the
		/// current codemodule.
		/// </summary>
		/// <param name="node">The error node</param>
		/// <param name="mod">The module which the errors will belong to.</param>
		private void XmlGetErrors(XmlNode node, CodeModule mod)
		{
			if (node != null)
			{
				// retreive the error list
				XmlNodeList ErrorList = node.SelectNodes("Error");

				// init the temp error
				Error tempError;

				// for each of the errors on the list
				foreach (XmlNode ErrorNode in ErrorList)
				{
					// read the information into the temp error holding class
					tempError = GetErrorInfo(ErrorNode);

					// add the error to the module
					mod.AddError(tempError);
				}
			}
		}

		/// <summary>
		/// Turns one threshold Metric element into a Threshold. Type selects the range shape: a
		/// conjunction uses both bounds, Greater uses only the greater bound, and any other value
		/// uses only the lesser bound. All five Range children must be present, even when that
		/// shape does not use them.
		/// </summary>
		private Threshold GetRangeInfo(XmlNode node) 
		{
			string RangeName;
			string TotalRisk;

			XmlNode ThresholdNode = node.SelectSingleNode("Name");
			RangeName = ThresholdNode.InnerText;

			ThresholdNode = node.SelectSingleNode("RiskLevel");
			TotalRisk = ThresholdNode.InnerText;

			ArrayList metricRanges = new ArrayList();
			XmlNodeList NodeList = node.SelectNodes("Range");

			string typeval, gcval, lcval, upper, lower;

			foreach (XmlNode Xrange in NodeList)
			{
				ThresholdNode = Xrange.SelectSingleNode("Type");
				typeval = ThresholdNode.InnerText;

				ThresholdNode = Xrange.SelectSingleNode("GreaterComparison");
				gcval = ThresholdNode.InnerText;

				// Values are written by XmlConvert. Older files hold them as ToString wrote them in
				// the saving culture, without group separators, so a comma there can only be the
				// decimal separator.
				ThresholdNode = Xrange.SelectSingleNode("GreaterValue");
				upper = ThresholdNode.InnerText.Replace(',', '.');

				ThresholdNode = Xrange.SelectSingleNode("LesserComparison");
				lcval = ThresholdNode.InnerText;

				ThresholdNode = Xrange.SelectSingleNode("LesserValue");
				lower = ThresholdNode.InnerText.Replace(',', '.');

				if ( ((MetricRange.TypeOfComparison)Int32.Parse(typeval)).Equals(MetricRange.TypeOfComparison.Conjunction) ) 
					{
					metricRanges.Add(new MetricRange((MetricRange.Comparator)Int32.Parse(gcval), (MetricRange.Comparator)Int32.Parse(lcval), XmlConvert.ToDouble(upper), XmlConvert.ToDouble(lower)));
				}
				else if ( ((MetricRange.TypeOfComparison)Int32.Parse(typeval)).Equals(MetricRange.TypeOfComparison.Greater) ) 
				{
					metricRanges.Add(new MetricRange((MetricRange.Comparator)Int32.Parse(gcval), XmlConvert.ToDouble(upper)));
				}
				else  // must be a less than type because GLOB doesn't exist
				{
					metricRanges.Add(new MetricRange((MetricRange.Comparator)Int32.Parse(lcval), XmlConvert.ToDouble(lower)));
				}
			}

			Threshold HeuristicThreshold = null;

			// A single range goes to the one-range constructor. With no Range elements at all,
			// metricRanges[0] throws ArgumentOutOfRangeException.
			if (metricRanges.Count > 1)
			{
				HeuristicThreshold = new Threshold(RangeName, (MetricRange[])metricRanges.ToArray( typeof(MetricRange) ), (RiskLevels.RiskLevel)Int32.Parse(TotalRisk) );
			}
			else
			{
				HeuristicThreshold = new Threshold(RangeName, (MetricRange)metricRanges[0], (RiskLevels.RiskLevel)Int32.Parse(TotalRisk) );
			}

			return HeuristicThreshold;
		}

		/// <summary>
		/// Child element names are matched case-insensitively. If a child appears twice, the last
		/// one wins.
		/// </summary>
		private Level GetLevelInfo(XmlNode node, string LevelPath)
		{
			string LevelNumber = null;
			string LevelName = null;
			string FilePath = null;
			bool ignore = false;

			// iterate through all the child nodes
			foreach (XmlNode Element in node.ChildNodes)
			{
				if (Element.Name.ToLower().Equals("name")) { LevelName = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("levelid")) { LevelNumber = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("filepath")) { FilePath = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("ignore")) { ignore = bool.Parse(Element.InnerText); }
			}

			// if any element of the level is missing or empty, then throw an exception
			if ((LevelNumber == null) || (LevelName == null) || (FilePath == null) || (LevelNumber.Length == 0) || (LevelName.Length == 0) || (FilePath.Length == 0)) { throw new Exception("Malformed XML Document"); }

			// else we got all the information we needed, so create a new level
			return new Level(Int32.Parse(LevelNumber), LevelName, FilePath, LevelPath, ignore);
		}

		/// <summary>
		/// This function is called to parse the actual code module.
		/// </summary>
		/// <param name="node">The node of XML which will be used to create the Code Module</param>
		/// <param name="path">The current path to the Project</param>
		/// <returns>A PredBase.CodeModule Object</returns>
		private CodeModule GetModuleInfo(XmlNode node, string path, string LevelPath)
		{
			string modName = null;
			string modFile = null;
			// When there is no codefile element, the module keeps -1.
			int codeFile = -1;
			bool ignore = false;

			// iterate through all the child nodes
			foreach (XmlNode Element in node.ChildNodes)
			{
				if (Element.Name.ToLower().Equals("name")) { modName = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("filename")) { modFile = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("codefile")) { codeFile = Int32.Parse( Element.InnerText); }
				else if (Element.Name.ToLower().Equals("ignore")) { ignore = bool.Parse(Element.InnerText); }
			}

			// if any element of the code module is null, then throw an exception.  note that codefile doesn't need to be
			// checked since it will not be set until after the parse, so skip it and only check filename and modulename.
			if ((modName.Length == 0) || (modFile.Length == 0)) { throw new Exception("Malformed XML Document"); }

			// else we got all the information we needed, so create a new module
			return new CodeModule(modName, path+"\\"+modFile, codeFile, LevelPath, ignore);
		}

		/// <summary>
		/// This function is called to parse out the information from 1 metric.
		/// </summary>
		/// <param name="node">The metric node</param>
		/// <returns>Metric Object to be added to the CodeModule</returns>
		private Metric GetMetricInfo(XmlNode node)
		{
			string metName = null;
			string metVal = null;

			foreach (XmlNode Element in node.ChildNodes)
			{
				if (Element.Name.ToLower().Equals("name")) { metName = Element.InnerText; }
				else if (Element.Name.ToLower().Equals("value")) { metVal = Element.InnerText; }
			}

			if ((metName.Length == 0) || (metVal.Length == 0)) { throw new Exception("Malformed XML Document"); }

			// XmlConvert reads the culture-independent form that WriteXml writes, INF included.
			return new Metric(metName, XmlConvert.ToDouble(metVal));
		}

		/// <summary>
		/// This function is called to parse out the information from
		/// 1 error node in the xml doc
		/// </summary>
		/// <param name="node">The error node</param>
		/// <returns>Error Object with the date opened</returns>
		private Error GetErrorInfo(XmlNode node)
		{
			string dateOpened = null;

			foreach (XmlNode Element in node.ChildNodes)
			{
				if (Element.Name.ToLower().Equals("date")) { dateOpened = Element.InnerText; }
			}

			if (dateOpened.Length == 0) { throw new Exception("Malformed XML Document"); }

			return new Error( ParseDate(dateOpened) );
		}

		/// <summary>
		/// WriteXml writes dates in the invariant sortable form, e.g. 2024-03-15T10:20:30. Files
		/// saved before that hold the saving culture's short date, which DateTime.Parse reads.
		/// </summary>
		private static DateTime ParseDate(string s)
		{
			DateTime d;
			if (!DateTime.TryParseExact(s, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
			{
				d = DateTime.Parse(s);
			}
			return d;
		}
	}
}
