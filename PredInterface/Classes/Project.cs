/*
 * Holds one analysed code project in memory and drives the dialogs that load, build, update, save,
 * report on and export it. The project tree hangs from _rootLevel, which stays null until
 * OpenProject, CreateNewProject or UpdateProject succeeds. The risk, mode, save and whole-project
 * report and export methods all dereference it. Long jobs such as reading a project or tokenizing
 * source run on a worker thread, while the calling thread polls it with Application.DoEvents to
 * refresh a progress form and notice a cancel. The current Mode chooses how the tree's risk is
 * rated, and Save and OpenProject write and read that mode with the heuristic state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HARocky;
using PredBase.Classes;
using PredBase.DataCommunications;
using PredBase.Tokenizer;
using PredInterface.Config;
using PredInterface.Forms;

namespace PredInterface.Classes
{
	/// <summary>
	/// The worker threads it starts receive only the reader or tokenizer objects. Every write to
	/// this object's fields happens on the calling thread, either after the worker finishes or
	/// after the polling loop is left.
	/// </summary>
	public class Project
	{
		/// <summary>
		/// Window captions for the shared write-failure message in DisplayErrorMessage, one for
		/// each export format and one for the error template.
		/// </summary>
		private const string CSVFileErrorCaption         = "CSV File Could Not Be Saved";
		private const string ExcelFileErrorCaption       = "Excel File Could Not Be Saved";
		private const string ErrorImportFileErrorCaption = "Error Import File Could Not Be Saved";

		private Level _rootLevel;
		/// <summary>
		/// Reset value for HeuristicLastRun, used by the constructor and CreateNewProject. It is
		/// exposed as DefaultHeuristicsDate so callers can tell a learner that never ran from a
		/// real run time.
		/// </summary>
		private readonly DateTime _DefaultHeuristicsDate = DateTime.Parse("1/1/1970");
		/// <summary>
		/// True only when the user cancelled the load screen during the last OpenProject call;
		/// every other outcome of that call leaves it false.
		/// </summary>
		private bool _openCancelled;

		/// <summary>
		/// Path handed to MainTokenizer as its output location when a project is created or
		/// updated.
		/// </summary>
		private String _TemporaryCodeZip;
		/// <summary>
		/// Staging file that Save builds the zip in before copying it over the chosen file name and
		/// deleting it.
		/// </summary>
		private String _TemporarySaveFile;

		/// <summary>
		/// Selects how risk is rated. Every change of mode in this class also recalculates risk on
		/// the tree, so the ratings match the mode.
		/// </summary>
		private Mode _CurrentMode;
		private DateTime _HeuristicLastRun;
		/// <summary>
		/// False means the stored thresholds may no longer fit the data. Creating or updating a
		/// project and a successful error import clear it; a completed learner run or a loaded file
		/// sets it.
		/// </summary>
		private bool _HeuristicModeValid;
		/// <summary>
		/// Null on a new instance, and ChangeModeToHeuristics treats null as a reason to force a
		/// learner run.
		/// </summary>
		private Threshold[] _HeuristicThresholds;

		/// <summary>
		/// Development cycle fed to the error-trend risk calculation. It is set by the new-project
		/// wizard, by project settings or by a loaded file.
		/// </summary>
		private  ErrorTrendThreshold.DevelopmentCycles _DevelopmentCycle;
		/// <summary>
		/// These numbers are stored in the project file: Save writes the mode as an int and
		/// OpenProject casts it back, so renumbering them changes how existing files load.
		/// </summary>
		public enum Mode
		{
			Standard = 0,
			Heuristic = 1,
			ErrorTrend = 2
		}

		#region Public Properties
		
		public Level RootLevel {
			get { 
				return _rootLevel;
			}
		}

		public bool OpenCancelled {
			get {
				return _openCancelled;
			}
		}

		public PredInterface.Classes.Project.Mode CurrentMode
		{
			get
			{
				return _CurrentMode;
			}
		}

		public DateTime HeuristicLastRun
		{
			get
			{
				return _HeuristicLastRun;
			}
		}
		public bool HeuristicModeValid
		{
			get
			{
				return _HeuristicModeValid;
			}
		}

		public Threshold[] HeuristicThresholds
		{
			get
			{
				return _HeuristicThresholds;
			}
		}
		
		public System.DateTime DefaultHeuristicsDate
		{
			get
			{
				return _DefaultHeuristicsDate;
			}
		}

		public ErrorTrendThreshold.DevelopmentCycles DevelopmentCycle
		{
			get
			{
				return _DevelopmentCycle;
			}
		}
		#endregion

		/// <summary>
		/// Only stores the two scratch paths and starts in Standard mode with no heuristic run;
		/// RootLevel stays null until a project is opened or created.
		/// </summary>
		public Project (string TemporaryCodeZip, string TemporarySaveFile)
		{
			_rootLevel = null;
			_TemporaryCodeZip = TemporaryCodeZip;
			_TemporarySaveFile = TemporarySaveFile;
			_CurrentMode = Mode.Standard;
			_HeuristicLastRun = _DefaultHeuristicsDate;
			_HeuristicModeValid = false;
		}

		/// <summary>
		/// Returns true only when the file was read without error and the user did not cancel. On
		/// success it replaces the whole project state from the file and rates risk by the saved
		/// mode. An empty file name returns false without showing any screen.
		/// </summary>
		public bool OpenProject(string filename, Point ParentFormLocation, Size ParentFormSize)
		{
			bool fileOpened = true;
			ReadXml reader = null;
			OpenScreen screenTemp = new OpenScreen();

			// Centres the load screen over the parent: the parent's origin plus half the parent's
			// size, minus half the screen's size. For a parent at X 100 that is 800 wide and a
			// screen 300 wide, X is 100 + 400 - 150 = 350; Y is worked the same way.
			screenTemp.Location = new Point(ParentFormLocation.X + (int) Math.Floor((double)ParentFormSize.Width*0.5) - (int) Math.Floor((double)screenTemp.Width*0.5), ParentFormLocation.Y + (int) Math.Floor((double)ParentFormSize.Height*0.5) - (int) Math.Floor((double)screenTemp.Height*0.5));

			MemoryStream codeData = null;
			
			_openCancelled = false;

			if (filename.Length > 0)
			{
				screenTemp.Show();
				ReadZip code = new ReadZip(filename);
				// Any exception while reading the archive becomes a false result rather than being
				// passed up to the caller.
				try
				{
					codeData = code.ReadProject();
				} catch {
					fileOpened = false;
				}

				if (fileOpened)
				{
					if (codeData != null)
					{
						reader = new ReadXml(code.ReadProject());
						// The XML is parsed on a worker thread so the loop below can keep the
						// screen painting. IsBackground keeps a read that is still running from
						// holding the process open.
						Thread processingThread = new Thread(new ThreadStart(reader.ReadProjectXml));
						processingThread.IsBackground = true;
						processingThread.Start();

						// Busy-polls until the parse ends. Each pass updates the bar and pumps
						// window messages, so a click on cancel gets seen.
						while (processingThread.IsAlive)
						{
							// The bar cycles through 0 to 9 as levels are read instead of showing
							// a fraction done; for example, 23 levels read shows 3.
							screenTemp.pbMain.Value = reader.LevelsRead % 10;
							Application.DoEvents();
							if (screenTemp.Cancelled)
							{
								// Cancel leaves the loop without aborting the background read;
								// the code below checks Cancelled and discards its result.
								break;
							}
						}

						screenTemp.Hide();

						// State is copied only once the read had no error and was not cancelled,
						// so a failed or cancelled open leaves the previously loaded project in
						// place.
						if (!reader.hadError)
						{
							if (!screenTemp.Cancelled)
							{
								_rootLevel = reader.RootLevel;
								_HeuristicModeValid = reader.HeuristicModeValid;
								_HeuristicLastRun = reader.HeuristicLastRun;
								_HeuristicThresholds = reader.HeuristicThresholds;
								_CurrentMode = (Mode) reader.CurrentMode;
								_DevelopmentCycle = (ErrorTrendThreshold.DevelopmentCycles) reader.DevelopmentCycle;
								// Error stats are refreshed before risk is rated. The saved mode
								// then decides which rating applies: default thresholds, the saved
								// heuristic thresholds or the error-trend calculation.
								UpdateErrorStats();
								
								if (this._CurrentMode == Mode.Standard)
								{
									UpdateRisk(DefaultThresholds.ModuleThresholds);
								}
								else if (this._CurrentMode == Mode.Heuristic)
								{	
									UpdateRisk(this._HeuristicThresholds);
								}
								else
								{
									UpdateRiskForErrorTrend();
								}
							}
							else
							{
								_openCancelled = true;
								fileOpened = false;
							}
						} 
						else
						{
							fileOpened = false;
						}
					} else {
						fileOpened = false;
					}
				}
			} else {
				// empty filename
				fileOpened = false;
			}
			// The screen is disposed on every path, including an empty file name, where it was
			// never shown.
			screenTemp.Dispose();
			return fileOpened;
		}

		/// <summary>
		/// Runs the new-project wizard and tokenizes the chosen source on a worker thread. Unless
		/// cancelled, the result becomes the project in Standard mode with heuristics reset.
		/// Returns false if the wizard or the processing is cancelled; errors reported by the
		/// tokenizer still give true.
		/// </summary>
		public bool CreateNewProject(bool DisplayProjectErrors, String DefaultSourceDirectory, ErrorTrendThreshold.DevelopmentCycles DevelopmentCycle, Point ParentFormLocation, Size ParentFormSize, PrinterSettings pSettings, PageSettings pgSettings, ProductLine.Products Line)
		{
			bool newProjectCreated = false;
			NewProjectWizard projectScreen = new NewProjectWizard(DefaultSourceDirectory, Line);
			ProcessingScreen processScreen;
			projectScreen.Location = new Point(ParentFormLocation.X + (int) Math.Floor((double)ParentFormSize.Width*0.5) - (int) Math.Floor((double)projectScreen.Width*0.5), ParentFormLocation.Y + (int) Math.Floor((double)ParentFormSize.Height*0.5) - (int) Math.Floor((double)projectScreen.Height*0.5));

			if (projectScreen.ShowDialog() == DialogResult.OK)
			{
				// The cycle is taken as soon as the wizard returns OK, so it is kept even when
				// processing is cancelled later.
				this._DevelopmentCycle = (ErrorTrendThreshold.DevelopmentCycles) projectScreen.DevNum;
				processScreen = new ProcessingScreen();
				projectScreen.Hide();
				processScreen.Show();
				processScreen.Location = new Point(ParentFormLocation.X + (int) Math.Floor((double)ParentFormSize.Width*0.5) - (int) Math.Floor((double)processScreen.Width*0.5), ParentFormLocation.Y + (int) Math.Floor((double)ParentFormSize.Height*0.5) - (int) Math.Floor((double)processScreen.Height*0.5));
				// The tokenizer writes to the temporary code zip and builds the level tree that
				// replaces _rootLevel further down.
				MainTokenizer tokenizer = new MainTokenizer(projectScreen.ProjectName, projectScreen.Source, this._TemporaryCodeZip);
				Thread processingThread = new Thread(new ThreadStart(tokenizer.Process));
				processScreen.processingThread = processingThread;
				processingThread.Start();

				// Same polling pattern as OpenProject, but here the bar shows the tokenizer's own
				// percentage and the label shows the current file name.
				while (processingThread.IsAlive)
				{
					processScreen.pbProcessing.Value = tokenizer.PercentDone;
					processScreen.lblCurrentFile.Text = tokenizer.CurrentFile;
					Application.DoEvents();
					if (tokenizer.isPaused)
					{
						processScreen.Enabled = false;
					} 
					else 
					{
						processScreen.Enabled = true;
					}

					// Abort is called on every pass while the screen reports a cancel, and the
					// loop still waits for the thread to end before going on.
					if (processScreen.Cancelled)
					{
						tokenizer.Abort();
					}
				}

				processScreen.Hide();

				// The new tree is kept only if neither the screen nor the tokenizer reports a
				// cancel; tokenizer errors alone do not stop it.
				if (!processScreen.Cancelled && !tokenizer.Cancelled)
				{
					// The error list is offered only when the caller asks for it, and either
					// answer goes on to install the tree.
					if (DisplayProjectErrors && tokenizer.Errors.Count > 0)
					{
						DialogResult showErrors = MessageBox.Show("Some errors were encountered during project creation.  Do you want to view the details of the errors?\nNOTE: Your answer to this question will not effect your ability to view the project output.", "Errors Encountered", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

						if (showErrors == DialogResult.Yes)
						{
							Details detailsScreen = new Details(pSettings, pgSettings);
							detailsScreen.Font = new Font("Courier", 12.0f);
							detailsScreen.Text = "Project Creation Errors";
							detailsScreen.rtbDetails.AppendText("Errors were generated during project creation.  This warning does NOT mean that your project file is invalid, it merely indicates that some modules may not have been correctly evaluated." + "\n\nNote that just because an error occured in a specific file, it does not mean the file was not analyzed; it merely indicates that at some point, analysis of the file was halted due to an error.  All modules found in that file prior to that point were still analyzed correctly.\n\nThe errors are summarized below:" + Environment.NewLine + Environment.NewLine);
							
							foreach (TokenizerError error in tokenizer.Errors)
							{
								detailsScreen.rtbDetails.AppendText("FileName: " + error.Filename + Environment.NewLine);
								detailsScreen.rtbDetails.AppendText("Specific Error: " + error.SpecificError + Environment.NewLine);
								detailsScreen.rtbDetails.AppendText(Environment.NewLine);
							}
							detailsScreen.rtbDetails.Select(0,0);
							detailsScreen.ShowDialog();
							detailsScreen.Dispose();
						}
					}
					// Risk is rated with the default module thresholds to match the Standard mode
					// set just after. Marking heuristics invalid means a later switch to Heuristic
					// mode offers, or forces, a new learner run.
					_rootLevel = tokenizer.Levels;
					UpdateRisk(DefaultThresholds.ModuleThresholds);
					_rootLevel.CalculateErrorStats();
					_CurrentMode = Mode.Standard;
					_HeuristicLastRun = _DefaultHeuristicsDate;
					_HeuristicModeValid = false;
					newProjectCreated = true;
				} 
				processScreen.Dispose();
			}
			projectScreen.Dispose();
			return newProjectCreated;
		}

		/// <summary>
		/// Rates the loaded tree against the given thresholds, so a project must be open first.
		/// </summary>
		public void UpdateRisk(Threshold[] Thresholds)
		{
			_rootLevel.CalculateRisk(Thresholds);
		}

		public void UpdateRiskForErrorTrend() {
			_rootLevel.CalculateRiskForErrorTrend(_DevelopmentCycle);
		}

		public void UpdateErrorStats()
		{
			_rootLevel.CalculateErrorStats();
		}

		/// <summary>
		/// Works like CreateNewProject, but re-tokenizes a new source under the existing project
		/// name and carries each module's recorded errors into the new tree. HeuristicLastRun and
		/// the development cycle are left as they were.
		/// </summary>
		public bool UpdateProject(bool DisplayProjectErrors, String DefaultSourceDirectory, Point ParentFormLocation, Size ParentFormSize, PrinterSettings pSettings, PageSettings pgSettings)
		{
			bool projectUpdated = false;
			UpdateProjectWizard projectScreen = new UpdateProjectWizard(DefaultSourceDirectory);
			ProcessingScreen processScreen;
			projectScreen.Location = new Point(ParentFormLocation.X + (int) Math.Floor((double)ParentFormSize.Width*0.5) - (int) Math.Floor((double)projectScreen.Width*0.5), ParentFormLocation.Y + (int) Math.Floor((double)ParentFormSize.Height*0.5) - (int) Math.Floor((double)projectScreen.Height*0.5));
			if (projectScreen.ShowDialog() == DialogResult.OK)
			{
				processScreen = new ProcessingScreen();
				projectScreen.Hide();
				processScreen.Show();
				processScreen.Location = new Point(ParentFormLocation.X + (int) Math.Floor((double)ParentFormSize.Width*0.5) - (int) Math.Floor((double)processScreen.Width*0.5), ParentFormLocation.Y + (int) Math.Floor((double)ParentFormSize.Height*0.5) - (int) Math.Floor((double)processScreen.Height*0.5));
				// Reuses the current root's name, so _rootLevel must already be set.
				MainTokenizer tokenizer = new MainTokenizer(_rootLevel.Name, projectScreen.Source, this._TemporaryCodeZip);
				Thread processingThread = new Thread(new ThreadStart(tokenizer.Process));
				processScreen.processingThread = processingThread;
				processingThread.Start();
				
				while (processingThread.IsAlive)
				{
					processScreen.pbProcessing.Value = tokenizer.PercentDone;
					processScreen.lblCurrentFile.Text = tokenizer.CurrentFile;
					Application.DoEvents();
					if (tokenizer.isPaused)
					{
						processScreen.Enabled = false;
					} 
					else 
					{
						processScreen.Enabled = true;
					}
					if (processScreen.Cancelled)
					{
						tokenizer.Abort();
					}
				}

				processScreen.Hide();

				// As with creation, a cancel by either the screen or the tokenizer leaves the old
				// tree untouched.
				if (!processScreen.Cancelled)
				{
					if (!tokenizer.Cancelled)
					{
						if (DisplayProjectErrors && tokenizer.Errors.Count > 0)
						{
							DialogResult showErrors = MessageBox.Show("Some errors were encountered during project creation.  Do you want to view the details of the errors?\nNOTE: Your answer to this question will not effect your ability to view the project output.", "Errors Encountered", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

							if (showErrors == DialogResult.Yes)
							{
								Details detailsScreen = new Details(pSettings, pgSettings);
								detailsScreen.Font = new Font("Courier", 12.0f);
								detailsScreen.Text = "Project Creation Errors";
								detailsScreen.rtbDetails.AppendText("Errors were generated during project creation.  This warning does NOT mean that your project file is invalid, it merely indicates that some modules may not have been correctly evaluated." + "\n\nNote that just because an error occured in a specific file, it does not mean the file was not analyzed; it merely indicates that at some point, analysis of the file was halted due to an error.  All modules found in that file prior to that point were still analyzed correctly.\n\nThe errors are summarized below:" + Environment.NewLine + Environment.NewLine);

								foreach (TokenizerError error in tokenizer.Errors)
								{
									detailsScreen.rtbDetails.AppendText("FileName: " + error.Filename + Environment.NewLine);
									detailsScreen.rtbDetails.AppendText("Specific Error: " + error.SpecificError + Environment.NewLine);
									detailsScreen.rtbDetails.AppendText(Environment.NewLine);
								}
								detailsScreen.rtbDetails.Select(0,0);
								detailsScreen.ShowDialog();
								detailsScreen.Dispose();
							}
						}
						// Errors must be copied before _rootLevel is replaced, because CopyErrors
						// reads them from the old tree.
						CopyErrors(this._rootLevel, tokenizer.Levels);
						_rootLevel = tokenizer.Levels;
						UpdateRisk(DefaultThresholds.ModuleThresholds);
						_rootLevel.CalculateErrorStats();
						_CurrentMode = Mode.Standard;
						_HeuristicModeValid = false;
						projectUpdated = true;
					}
				}
				processScreen.Dispose();
			}
			projectScreen.Dispose();
			return projectUpdated;
		}

		/// <summary>
		/// Writes the mode, heuristic state and tree as XML, plus the code from currentZipLocation,
		/// into a zip at the temporary save path, then copies that zip over filename. Returns false
		/// and shows a warning if the temporary zip cannot be created or if the copy or delete
		/// fails.
		/// </summary>
		public bool Save(String filename, String currentZipLocation)
		{
			MemoryStream projectStream;
			WriteZip save = null;
			bool writeFileSuccess = true;

			try
			{
				save = new WriteZip(this._TemporarySaveFile);
			} 
			catch (IOException)
			{
				writeFileSuccess = false;
			}

			if (writeFileSuccess)
			{
				projectStream = WriteXml.Write((int) this._CurrentMode, this._HeuristicLastRun, this.HeuristicModeValid, this._HeuristicThresholds, this._rootLevel, this._DevelopmentCycle);

				try
				{
					save.WriteProject(this._rootLevel.Name, projectStream);

					save.AppendCode(currentZipLocation);
				}
				finally
				{
					// CloseZip runs even if writing throws. Such an exception is not caught here,
					// so it leaves Save without the warning message.
					save.CloseZip();
				}

				try
				{
					// The copy overwrites any existing project file, and the temporary file is
					// deleted only after the copy succeeds.
					System.IO.File.Copy(this._TemporarySaveFile, filename, true);
					System.IO.File.Delete(this._TemporarySaveFile);
				}
				catch (IOException)
				{
					writeFileSuccess = false;
				}
				catch (UnauthorizedAccessException)
				{
					writeFileSuccess = false;
				}
			}

			if (!writeFileSuccess)
			{
				System.Windows.Forms.MessageBox.Show("File: " + filename + " could not be written.  Check to ensure that adequate disk space is available, and that the project file is not open in another application.\n", "Project File Could Not Be Saved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			
			return writeFileSuccess;
		}

		/// <summary>
		/// Lists the root level's name, path and metrics in a details window. For the Lite product
		/// line the five error-count metrics are left out; other lines show them all.
		/// </summary>
		public void DisplayProjectReport(PrinterSettings pSettings, PageSettings pgSettings, ProductLine.Products Line)
		{
			Details detailsScreen = new Details(pSettings, pgSettings);
			detailsScreen.Font = new Font("Courier", 12.0f);
			detailsScreen.rtbDetails.AppendText("Project Name: " + this._rootLevel.Name + Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("Project Location: " + this._rootLevel.FilePath + Environment.NewLine + Environment.NewLine);

			foreach (Metric metric in _rootLevel.Metrics)
			{
				if (!Line.Equals(ProductLine.Products.Lite) || (!metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrors) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn12Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn24Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn3Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn6Months)))
				{
					// Unlike the module and level reports, this value uses the default ToString
					// rather than the fixed-point format.
					detailsScreen.rtbDetails.AppendText(metric.Name + ": " + metric.MetricValue.ToString() + Environment.NewLine);
				}
			}

			detailsScreen.rtbDetails.Select(0,0);
			detailsScreen.ShowDialog();
			detailsScreen.Dispose();
		}

		/// <summary>
		/// Shows one module's risk and metrics. A risk value that is neither High nor Medium prints
		/// as Low.
		/// </summary>
		public void DisplayModuleReport(CodeModule m, PrinterSettings pSettings, PageSettings pgSettings, ProductLine.Products Line)
		{
			Details detailsScreen = new Details(pSettings, pgSettings);
			detailsScreen.Font = new Font("Courier", 12.0f);
			detailsScreen.rtbDetails.AppendText("Module Name: " + m.Name + Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("Module Location: " + m.FilePath + Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("Risk Level: ");
			if (m.Risk == (int)PredBase.Classes.RiskLevels.RiskLevel.High)
			{
				detailsScreen.rtbDetails.AppendText("High");
			} 
			else if (m.Risk == (int)PredBase.Classes.RiskLevels.RiskLevel.Medium)
			{
				detailsScreen.rtbDetails.AppendText("Medium");
			} 
			else
			{
				detailsScreen.rtbDetails.AppendText("Low");
			}

			detailsScreen.rtbDetails.AppendText(Environment.NewLine + Environment.NewLine);

			foreach (Metric metric in m.Metrics)
			{
				if (!Line.Equals(ProductLine.Products.Lite) || (!metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrors) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn12Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn24Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn3Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn6Months)))
				{
					// The "f" format gives fixed-point with the culture's default decimal places,
					// for example 3.5 as 3.50 where that default is two. A trailing ** or * marks
					// a metric rated High or Medium, matching the legend written below.
					detailsScreen.rtbDetails.AppendText(metric.Name + ": " + metric.MetricValue.ToString("f"));

					if (metric.Risk == (int)PredBase.Classes.RiskLevels.RiskLevel.High)
					{
						detailsScreen.rtbDetails.AppendText("**");
					} 
					else if (metric.Risk ==(int)PredBase.Classes.RiskLevels.RiskLevel.Medium)
					{
						detailsScreen.rtbDetails.AppendText("*");
					}

					detailsScreen.rtbDetails.AppendText(Environment.NewLine);
				}
			}

			detailsScreen.rtbDetails.AppendText(Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("* = Medium Risk" + Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("** = High Risk" + Environment.NewLine);

			detailsScreen.rtbDetails.Select(0,0);
			detailsScreen.ShowDialog();
			detailsScreen.Dispose();
		}

		/// <summary>
		/// Reads the module's source text from the zip at fileLocation by its CodeFile entry. A
		/// null result shows an error box instead of the window.
		/// </summary>
		public void DisplayModuleData(CodeModule m, String fileLocation, PrinterSettings pSettings, PageSettings pgSettings)
		{
			ReadZip myZip = new ReadZip(fileLocation);
			Details detailsScreen = new Details(pSettings, pgSettings);
			string moduleData = myZip.ReadCodeFile(m.CodeFile);

			if (moduleData != null)
			{
				detailsScreen.Font = new Font("Courier", 12.0f);
				detailsScreen.rtbDetails.AppendText(m.Name + Environment.NewLine);
				detailsScreen.rtbDetails.AppendText(moduleData);
				detailsScreen.rtbDetails.Select(0,0);
				detailsScreen.ShowDialog(); 
			}
			else 
			{
				MessageBox.Show("Cannot find module data.", "Cannot Find Module Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			detailsScreen.Dispose();
		}

		/// <summary>
		/// Same layout and Lite filter as the project report, for any level, with values in
		/// fixed-point format.
		/// </summary>
		public void DisplayLevelReport(Level l, PrinterSettings pSettings, PageSettings pgSettings, ProductLine.Products Line)
		{
			Details detailsScreen = new Details(pSettings, pgSettings);
			detailsScreen.Font = new Font("Courier", 12.0f);
			detailsScreen.rtbDetails.AppendText("Level Name: " + l.Name + Environment.NewLine);
			detailsScreen.rtbDetails.AppendText("Level Location: " + l.FilePath + Environment.NewLine + Environment.NewLine);

			foreach (Metric metric in l.Metrics)
			{
				if (!Line.Equals(ProductLine.Products.Lite) || (!metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrors) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn12Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn24Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn3Months) && !metric.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrorsIn6Months)))
				{
					detailsScreen.rtbDetails.AppendText(metric.Name + ": " + metric.MetricValue.ToString("f") + Environment.NewLine);
				}
			}

			detailsScreen.rtbDetails.Select(0,0);
			detailsScreen.ShowDialog();
			detailsScreen.Dispose();
		}

		/// <summary>
		/// Opens the settings form for myProject but applies its development cycle to this
		/// instance. The error-trend rating is recomputed only when that mode is active, because
		/// only that calculation takes the cycle. Returns the form's Changed flag.
		/// </summary>
		public bool DisplayProjectSettings(Project myProject)
		{
			bool changesMade = false;
			ProjectSettings settingsForm = new ProjectSettings(myProject);
			
			settingsForm.ShowDialog();
			if(settingsForm.Changed)
			{
				this._DevelopmentCycle = settingsForm.DevelopmentCycle;

				if (_CurrentMode == Mode.ErrorTrend)
				{
					_rootLevel.CalculateRiskForErrorTrend(_DevelopmentCycle);
				}
				
				changesMade = settingsForm.Changed;
			}
			
			settingsForm.Dispose();
			
			return changesMade;
		}

		/// <summary>
		/// Either writes a CSV error template for the tree or imports errors from a CSV in replace
		/// or merge mode. Returns true only after a successful import; template generation and
		/// cancelled dialogs return false.
		/// </summary>
		public bool DisplayErrorScreen(PrinterSettings pSettings, PageSettings pgSettings)
		{
			bool errorsUpdated = false;
			ErrorWizard errorScreen = new ErrorWizard();

			if (errorScreen.ShowDialog() == DialogResult.OK)
			{
				if (errorScreen.Mode.Equals(ErrorWizard.Modes.Generate_Template))
				{
					SaveFileDialog saveFile = new SaveFileDialog();
					saveFile.DefaultExt = "csv";
					saveFile.Filter = "CSV Files|*.csv|All Files|*.*";
					saveFile.FilterIndex = 0;
					
					if (saveFile.ShowDialog() == DialogResult.OK)
					{
						bool success;
						WriteCSV save = new WriteCSV(saveFile.FileName);
						// A failed template write only shows a warning; nothing in the project
						// changes.
						success = save.WriteErrorImport(this._rootLevel);

						if (!success)
						{
							DisplayErrorMessage(saveFile.FileName, ErrorImportFileErrorCaption);
						}
					}
				}
				else	// importing data
				{
					OpenFileDialog openFile = new OpenFileDialog();
					openFile.DefaultExt = "csv";
					openFile.Filter = "CSV Files|*.csv|All Files|*.*";
					openFile.FilterIndex = 0;
					
					if (openFile.ShowDialog() == DialogResult.OK)
					{
						// Replace mode clears all existing errors before the import begins. Merge
						// mode adds the imported errors to the existing history. Each module's
						// errors are kept first, for a failed or cancelled import to put back.
						ArrayList modules = Level.GetAllModules(this._rootLevel);
						ArrayList history = new ArrayList();
						foreach (CodeModule m in modules)
						{
							history.Add(m.Errors);
						}
						if (errorScreen.Mode.Equals(ErrorWizard.Modes.Replace_Data))
						{
							this._rootLevel.RemoveAllErrors();
						}

						// The reader is given the live root level, and the saved history above is
						// what puts each module's errors back if the import fails.
						PredBase.DataCommunications.ReadCSV importCSV = new PredBase.DataCommunications.ReadCSV(openFile.FileName, this._rootLevel);
						// The progress screen is shown modally while the import runs, and Success
						// and Skipped are read after it closes.
						ProgressScreen importScreen = new ProgressScreen(importCSV);
						importScreen.ShowDialog();
						importScreen.Dispose();

						if (importCSV.Success)
						{
							// Lines the import skipped are listed for the user, but the import
							// still counts as successful.
							if (importCSV.Skipped.Length > 0)
							{
								Details detailsForm = new Details(pSettings, pgSettings);
								detailsForm.rtbDetails.Lines = importCSV.Skipped;
								detailsForm.ShowDialog();
								detailsForm.Dispose();
							}
							// New error data marks the heuristic thresholds stale and refreshes
							// the error stats. Only the error-trend rating is recomputed here;
							// Standard and Heuristic ratings are left as they were.
							this._HeuristicModeValid = false;
							errorsUpdated = true;
							UpdateErrorStats();
							if (_CurrentMode == Mode.ErrorTrend)
							{
								_rootLevel.CalculateRiskForErrorTrend(_DevelopmentCycle);
							}
						}
						else
						{
							// A failed or cancelled import leaves each module's errors as they were.
							for (int i = 0; i < modules.Count; i++)
							{
								((CodeModule) modules[i]).RemoveAllErrors();
								// history[i] holds the Errors of modules[i], taken in the same
								// order, so the index pairs each module with its own saved list.
								foreach (PredBase.Classes.Error e in (PredBase.Classes.Error[]) history[i])
								{
									((CodeModule) modules[i]).AddError(e);
								}
							}
						}
					}
				}
			}
			errorScreen.Dispose();

			return errorsUpdated;
		}

		/// <summary>
		/// Chooses the column set for module list views by mode, falling back to the standard list
		/// for Standard mode.
		/// </summary>
		public ArrayList getColumnModuleList(Configuration Config)
		{
			if (this.CurrentMode.Equals(Mode.ErrorTrend))
			{
				return Config.ErrorTrendModuleList;	
			}
			else if (this.CurrentMode.Equals(Mode.Heuristic))
			{
				return Config.HeuristicModuleList;
			}

			return Config.StandardModuleList;
		}

		/// <summary>
		/// The whole-tree exports always use the standard column lists, whatever the mode; only the
		/// module list-view exports follow the mode.
		/// </summary>
		public void ExportAllModulesToExcel(Configuration Config, String filename)
		{
			bool success;
			WriteExcel save = new WriteExcel(filename);
			success = save.ExportModules(Config.StandardModuleList, _rootLevel);

			if (!success)
			{
				DisplayErrorMessage(filename, ExcelFileErrorCaption);
			}
		}

		public void ExportAllLevelsToExcel(Configuration Config, String filename)
		{
			bool success;
			WriteExcel save = new WriteExcel(filename);
			success = save.ExportLevels(Config.StandardLevelList, _rootLevel);
				
			if (!success)
			{
				DisplayErrorMessage(filename, ExcelFileErrorCaption);
			}
		}

		public void ExportModuleListViewToExcel(Configuration Config, String filename, Level l, bool showHighRiskModules, bool showMediumRiskModules, bool showLowRiskModules)
		{
			// Copies the level's Modules list into a typed array for the list-view exporter. The
			// three flags choose which risk bands are written.
			CodeModule[] modules = (CodeModule[]) l.Modules.ToArray(typeof(CodeModule));
			string levelName = l.Name;
			ArrayList columnList = getColumnModuleList(Config);

			Classes.ListViews.ExportModuleListViewToExcel(filename, columnList, levelName, modules, showHighRiskModules, showMediumRiskModules, showLowRiskModules);
		} 
	
		public void ExportLevelListViewToExcel(Configuration Config, String filename, Level l)
		{
			bool success;
			WriteExcel save = new WriteExcel(filename);
			success = save.ExportLevelListView(Config.StandardLevelList, l);
				
			if (!success)
			{
				DisplayErrorMessage(filename, ExcelFileErrorCaption);
			}
		} 

		public void ExportAllModulesToCSV(Configuration Config, String filename)
		{
			bool success;
			WriteCSV save = new WriteCSV(filename);
			success = save.ExportModules(Config.StandardModuleList, _rootLevel);

			if (!success)
			{
				DisplayErrorMessage(filename, CSVFileErrorCaption);
			}
		}

		public void ExportAllLevelsToCSV(Configuration Config, String filename)
		{
			bool success;
			WriteCSV save = new WriteCSV(filename);
			success = save.ExportLevels(Config.StandardLevelList, _rootLevel);
				
			if (!success) 
			{
				DisplayErrorMessage(filename, CSVFileErrorCaption);
			}
		}

		public void ExportModuleListViewToCSV(Configuration Config, String filename, Level l, bool showHighRiskModules, bool showMediumRiskModules, bool showLowRiskModules)
		{
			CodeModule[] modules = (CodeModule[]) l.Modules.ToArray(typeof(CodeModule));
			string levelName = l.Name;
			ArrayList columnList = getColumnModuleList(Config);

			Classes.ListViews.ExportModuleListViewToCSV(filename, columnList, levelName, modules, showHighRiskModules, showMediumRiskModules, showLowRiskModules);
		} 
	
		public void ExportLevelListViewToCSV(Configuration Config, String filename, Level l)
		{
			bool success;
			WriteCSV save = new WriteCSV(filename);
			success = save.ExportLevelListView(Config.StandardLevelList, l);
				
			if (!success)
			{
				DisplayErrorMessage(filename, CSVFileErrorCaption);
			}
		}

		/// <summary>
		/// Always returns true, and re-rates the tree with the default module thresholds before
		/// setting the mode.
		/// </summary>
		public bool ChangeModeToStandard()
		{
			UpdateRisk(DefaultThresholds.ModuleThresholds);
			_CurrentMode = Mode.Standard;
			return true;
		}

		/// <summary>
		/// Uses the stored thresholds directly when they are marked valid. When they are not, null
		/// thresholds force the wizard and learner, while existing ones lead to a prompt first;
		/// answering No reuses the stale thresholds. Returns false when the wizard or learner is
		/// cancelled or the low-error prompt is declined.
		/// </summary>
		public bool ChangeModeToHeuristics()  
		{
			bool wasSuccess = true;
			bool rerunlearner = false;
			

			if (!this._HeuristicModeValid)
			{
				if (this.HeuristicThresholds != null)
				{
					DialogResult check = MessageBox.Show("Your heuristic thresholds may not be current. Would you like to re-run the learner?", "Thresholds may not be valid", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if (check == DialogResult.Yes)
					{
						rerunlearner = true;
					}
				} 
				else 
				{
					rerunlearner = true;
				}
			}
     
			if (rerunlearner)
			{
				HeuristicsWizard parameters = new HeuristicsWizard(this);
				// Cancelling the wizard or the learner, or declining the low-error prompt, leaves
				// the mode and the risk ratings unchanged.
				if(parameters.ShowDialog() != DialogResult.OK)
				{
					wasSuccess = false;
				} 
				else if (RunHeuristics(parameters.EffortLevel))
				{
					// RunHeuristics already re-rates when the mode was Heuristic; this call covers
					// a switch from another mode.
					UpdateRisk(this._HeuristicThresholds);
					_CurrentMode = Mode.Heuristic;
				} 
				else 
				{
					wasSuccess = false;
				}
		
			}
			else
			{
				UpdateRisk(this._HeuristicThresholds);
				_CurrentMode = Mode.Heuristic;
			}
			
			return wasSuccess;
		}

		/// <summary>
		/// Always returns true, and rates the tree with the stored development cycle.
		/// </summary>
		public bool ChangeModeToErrorTrend()
		{
			UpdateRiskForErrorTrend();
			_CurrentMode = Mode.ErrorTrend;
			return true;
		}

		private void DisplayErrorMessage(String filename, String caption)
		{
			System.Windows.Forms.MessageBox.Show("File: " + filename + " could not be written.  Check to ensure that the file is not currently open, and that adequate disk space is available.\n", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Recursively adds each old module's errors to the new module with the same FileName and
		/// Name, and descends into sublevels paired by Name. New modules and levels with no match
		/// get no errors. If several old entries match, errors from all of them are added. Every
		/// sibling pair is compared, so the cost grows with the product of the sibling counts.
		/// </summary>
		private void CopyErrors(Level OriginalRoot, Level UpdatedRoot)
		{
			foreach(CodeModule updatedMod in UpdatedRoot.Modules)
			{
				foreach(CodeModule originalMod in OriginalRoot.Modules)
				{
					if ((updatedMod.FileName == originalMod.FileName) && (updatedMod.Name == originalMod.Name))	// module found
					{
						foreach (PredBase.Classes.Error e in originalMod.Errors)
						{
							updatedMod.AddError(e);
						}
					}
				}
			}

			foreach(Level updatedLevel in UpdatedRoot.SubLevels)
			{
				foreach(Level originalLevel in OriginalRoot.SubLevels)
				{
					if (updatedLevel.Name == originalLevel.Name)
					{
						CopyErrors(originalLevel, updatedLevel);
					}
				}
			}
		}

		/// <summary>
		/// Reads the project's error count and total lines and warns if errors fall below a bound
		/// derived from the line count. It then runs the learner in a progress screen and stores
		/// the thresholds as valid, with the current time.
		/// </summary>
		public bool RunHeuristics(int EffortLevel)
		{
			// EffortLevel is a percentage turned into a fraction, so 50 becomes 0.5.
			RockyLearner learner = new RockyLearner(_rootLevel, EffortLevel / 100.0);
			bool proceed;
			int numErrors = 0;
			int SLOC = 0;
			int i = 0;
			
			// Scans the root metrics for the two values and stops once two matches have been
			// counted. A missing metric leaves its value at 0.
			foreach (Metric m in _rootLevel.Metrics)
			{
				if (m.Name.Equals(PredBase.Classes.MetricConstants.NumberOfErrors))
				{
					numErrors = (int) m.MetricValue;
					if (++i == 2)
					{
						break;
					}
				} 
				else if (m.Name.Equals(PredBase.Classes.MetricConstants.LTotalLinesOfCode))
				{
					SLOC = (int) m.MetricValue;
					if (++i == 2)
					{
						break;
					}
				}
			}

			// proceed is the return value. It becomes false when the user declines the low-error
			// prompt or cancels the learner, so a true result means new thresholds were stored.
			proceed = true;

			// SLOC/1000 is integer division, so only whole thousands count. With 25,400 lines the
			// bound is 25 * 13.7 * 0.07 = 23.975, so 23 errors brings up the prompt and 24 does
			// not. Under 1000 lines the bound is 0, so a count of zero errors brings up no prompt.
			if (numErrors < (SLOC/1000)*13.7*0.07)
			{
				DialogResult heuristicModeCheck = MessageBox.Show("Your project does not have the minimum percentage of errors recommended by BELDEREN for using Heuristics Mode.  Would you like to proceed with the mode change anyway?", "Proceed?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (heuristicModeCheck.Equals(DialogResult.No))
				{
					proceed = false;
				}
			}

			if (proceed)
			{
				ProgressScreen progressScreen = new ProgressScreen(learner);
				progressScreen.ShowDialog();
				// A cancelled learner keeps the old thresholds, their validity and the last run
				// time.
				proceed = !progressScreen.Cancelled;
				if (!progressScreen.Cancelled)
				{
					this._HeuristicThresholds = learner.Thresholds;
					this._HeuristicModeValid = true;
					this._HeuristicLastRun = System.DateTime.Now;
					if (this._CurrentMode == Mode.Heuristic)
					{
						this._rootLevel.CalculateRisk(this._HeuristicThresholds);
					}
				}
			}

			return proceed;
		}
	}
}
