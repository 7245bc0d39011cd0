/*
 * Main window of the evaluation edition and its process entry point: Main refuses to start a
 * second copy, hooks a domain-wide unhandled-exception handler and runs the form. The constructor
 * checks the license, and Load either reads the configuration or posts an exit. A project enters
 * through File > New and Project_Loaded and leaves through Project_Unloaded; these switch between
 * the "No Project Loaded" label and the levels and modules panes, and set myProject and the static
 * fileLocation. Selecting a tree node drives ListViews to refill both lists from that node's
 * level, whether the selection comes from the tree itself, the level list or a context menu. Risk
 * filters are kept in step between View menu checks and toolbar toggle buttons, and the list fill
 * reads the buttons' Pushed state. The levels pane keeps its share of the height across resizes
 * through LevelsPanelRatio, which is recomputed whenever the splitter moves.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using PredInterface.Classes;
using PredInterface.Config;
using PredInterface.Forms;
using PredBase.Classes;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Predictive_Lite
{
	/// <summary>
	/// Main window of the evaluation edition.
	/// </summary>
	[LicenseProvider(typeof(Xheo.Licensing.ExtendedLicenseProvider))]
	public class frmPredictiveEval : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only when LicenseManager.Validate succeeds; Dispose releases it and resets it to
		/// null, so a second Dispose call skips it.
		/// </summary>
		private License _license=null;
		/// <summary>
		/// Cleared by the constructor when validation throws; Load reads it to choose between
		/// normal start-up and posting Application.Exit.
		/// </summary>
		private bool _allowedToRun=true;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem miFile;
		private System.Windows.Forms.MenuItem miFileNew;
		private System.Windows.Forms.MenuItem miFileOpen;
		private System.Windows.Forms.MenuItem miFileClose;
		private System.Windows.Forms.MenuItem miFileExit;
		private System.Windows.Forms.TreeView tvMain;
		private System.Windows.Forms.ListView lvModules;
		private System.Windows.Forms.OpenFileDialog dlgOpenFile;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem miFileExport;
		private System.Windows.Forms.MenuItem miFilePrint;
		private System.Windows.Forms.MenuItem miEdit;
		private System.Windows.Forms.MenuItem miEditPreferences;
		private System.Windows.Forms.MenuItem miReports;
		private System.Windows.Forms.MenuItem miHelp;
		private System.Windows.Forms.MenuItem miHelpAbout;
		private System.Windows.Forms.ContextMenu cmTreeView;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem miOpen;
		private System.Windows.Forms.MenuItem miCollapse;
		private System.Windows.Forms.MenuItem miExpand;
		private System.Windows.Forms.ToolBar tbMain;
		private System.Windows.Forms.ToolBarButton tbbHide;
		private System.Windows.Forms.ToolBarButton tbbShow;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.ContextMenu cmLevelView;
		private System.Windows.Forms.MenuItem miLevelOpen;
		private System.Windows.Forms.MenuItem miLevelPrint;
		private System.Windows.Forms.MenuItem miLevelColumnPrefs;
		private System.Windows.Forms.ContextMenu cmModuleView;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem miModuleDetails;
		private System.Windows.Forms.MenuItem miModulePrint;
		private System.Windows.Forms.MenuItem miModuleColumnPrefs;
		private System.Windows.Forms.Splitter splitterHorizontal;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblNoProject;
		private System.Windows.Forms.Panel pnlLevels;
		private System.Windows.Forms.ListView lvLevels;
		private System.Windows.Forms.Splitter splitterVertical;
		private System.Windows.Forms.Panel pnlModules;
		private System.Windows.Forms.Label lblNoModules;
		private System.Windows.Forms.Label lblNoLevels;

		//Private variables
		private PredInterface.Config.Configuration Config;
		/// <summary>
		/// Node under the pointer at the last right-click in the tree, or null when that click hit
		/// empty space; the tree context menu handlers act on it rather than on the selected node.
		/// </summary>
		private System.Windows.Forms.TreeNode RCNode;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.PageSetupDialog dlgPageSetup;
		private PredInterface.Classes.Project myProject;
		private System.Windows.Forms.PrintDialog dlgPrint;
        private System.Windows.Forms.MenuItem miFilePageSetup;
        private System.Drawing.Printing.PrintDocument printDoc;
        private System.Windows.Forms.MenuItem miHelpReportBug;
        private System.Windows.Forms.MenuItem miHelpContents;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem miReportsProjectReport;
        private System.Windows.Forms.ImageList ilIconBar;
        private System.Windows.Forms.ToolBarButton tbbNew;
        private System.Windows.Forms.ToolBarButton tbbOpen;
        private System.Windows.Forms.ToolBarButton tbbSave;
        private System.Windows.Forms.ToolBarButton tbbSep1;
        private System.Windows.Forms.ToolBarButton tbbSep2;
        private System.Windows.Forms.ToolBarButton tbbSep3;
        private System.Windows.Forms.ToolBarButton tbbToggleHigh;
        private System.Windows.Forms.ToolBarButton tbbToggleMedium;
        private System.Windows.Forms.ToolBarButton tbbToggleLow;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem miFileSave;
        private System.Windows.Forms.MenuItem miFileSaveAs;
        private System.Windows.Forms.MenuItem miView;
        private System.Windows.Forms.MenuItem miViewNavigationTree;
        private System.Windows.Forms.MenuItem menuItem16;
        private System.Windows.Forms.MenuItem miViewHighRiskModules;
        private System.Windows.Forms.MenuItem miViewMediumRiskModules;
        private System.Windows.Forms.MenuItem miViewLowRiskModules;
        private System.Windows.Forms.ImageList ilTree;
        private float ModulesPanelSize; //saves the real size of the Modules Panel
        private float LevelsPanelSize; //saves the real size of the Levels Panel
        /// <summary>
        /// Column index and direction of the last levels sort; together they decide whether the
        /// next header click reverses the order or restarts at ascending.
        /// </summary>
        private int lastColumnSorted = 0;
        private SortOrder SortType = SortOrder.Ascending;
        /// <summary>
        /// Same pair for the modules list, kept apart so each list remembers its own sort.
        /// </summary>
        private int lastModuleColumnSorted = 0;
        private SortOrder ModuleSortType = SortOrder.Ascending;
        private System.Windows.Forms.MenuItem miModuleView;
        private System.Windows.Forms.ToolBarButton tbbPrintL;
        private System.Windows.Forms.ToolBarButton tbbPrintM;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Path the module viewer reads code from: the temporary code zip for a new project, or the
        /// opened file; static because Main also resets it before the form exists.
        /// </summary>
        private static string fileLocation;
        private System.Windows.Forms.MenuItem miFileExportModuleToExcel;
        private System.Windows.Forms.MenuItem miFileExportLevelsToExcel;
        private System.Windows.Forms.MenuItem miLevelExportCSV;
        private System.Windows.Forms.MenuItem miLevelExportExcel;
        private System.Windows.Forms.MenuItem miModuleExportCSV;
        private System.Windows.Forms.MenuItem miModuleExportExcel;
        private System.Windows.Forms.MenuItem miFileExportLevels;
        private System.Windows.Forms.MenuItem miFileExportModules;
        private MenuItem miFilePrintModules;
        private MenuItem miFilePrintLevels;
        private MenuItem menuItem8;
        private MenuItem miLevelGenerateLevelReport;
        private double LevelsPanelRatio = 0.33; // Ratio of the Pane Height that the Levels should be

		public frmPredictiveEval()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			try
			{
				// Validate throws when no valid license is found, so any exception here marks the
				// run as not allowed; construction still completes because Load is where the exit
				// happens.
				_license =LicenseManager.Validate (typeof(frmPredictiveEval), this);
			}catch{
				_allowedToRun=false;
			}
			fileLocation = null;

            PredBase.Classes.ProgramConstants.LimitLoc(2000);
		}

		private void frmPredictiveLite_Load(object sender, System.EventArgs e)
		{
			if(_allowedToRun)
			{
				// Configuration is built for the Lite product line from the shared config
				// directory; GetConfigurationData reports failure by returning false, and the
				// warning below reads the cause from Config.ex.
				this.Config = new PredInterface.Config.Configuration(PredBase.Classes.SystemConfiguration.ConfigDirectoryPath, PredInterface.Classes.ProductLine.Products.Lite);
				bool result = Config.GetConfigurationData();
				if (result == false)
				{
					MessageBox.Show(this, "The application experienced a problem reading/saving your configuration file." +
						"  Application will continue with default configuration values." + "\nInner Exception: " + this.Config.ex.Message, "Configuration Not Loaded", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			
				// Puts the window into its no-project state (empty tree, hidden panes, report menu
				// disabled) before any project is created.
				this.Project_Unloaded();
				//this line ensures that the file open dialog box will open to the right folder
				this.dlgOpenFile.InitialDirectory = this.Config.SourceDirectory;
				// Column headers are built once here; ShowPreferencesMenu rebuilds them whenever
				// new preferences are accepted.
				ListViews.fillLevelColumnHeaders(this.lvLevels, Config, Project.Mode.Standard);
				ListViews.fillModuleColumnHeaders(this.lvModules, Config, Project.Mode.Standard);

				// Starting heights are recorded; the splitter handler later replaces them and
				// derives LevelsPanelRatio from them.
				ModulesPanelSize = this.pnlModules.Size.Height;
				LevelsPanelSize = this.pnlLevels.Size.Height;
			}else{
				// Exit is called from Load when the licence check failed in the constructor, so
				// the main window is never used. It is posted to run once the window is created:
				// Mono fails if the window is destroyed while Load runs.
				this.BeginInvoke(new MethodInvoker(Application.Exit));
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container and the license are released only when disposing is true,
			// that is, on an explicit Dispose rather than finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(_license!=null)
				{
					_license.Dispose ();
					_license=null;
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[System.STAThreadAttribute()]
		static void Main(string[] args) 
		{
			// The handler is attached before anything else runs, so exceptions that reach the
			// domain unhandled, including any during the instance check, are published and
			// reported.
			AppDomain domain = AppDomain.CurrentDomain;
			domain.UnhandledException +=new UnhandledExceptionEventHandler(DefaultExceptionHandler);
			fileLocation = null;
			System.Diagnostics.Process[] processes;
			// The running process counts itself, so a length above one means another copy is
			// already open; the match is by process name only.
			processes=System.Diagnostics.Process.GetProcessesByName("Predictive_Eval");
			if(processes.Length > 1)
			{
				System.Windows.Forms.MessageBox.Show ("There is already an instance of this application running.  Multiple instances are not supported.",
					"Multiple Instances Not Supported", MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}

			Application.Run(new frmPredictiveEval());
		}

		#region DefaultExceptionHandler

		private static void DefaultExceptionHandler(object sender, UnhandledExceptionEventArgs args)
		{
			Exception e =(Exception) args.ExceptionObject;

			// The exception is logged first, then reported to the user, and the application is
			// asked to exit once the box is dismissed.
			ExceptionManager.Publish(e);
			
			MessageBox.Show("Exception generated.\nInner Exception: " + e.Message + "\nProgram will terminate after you close this message box." +
				"The exception has been logged to your application log.", "Exception Generated", MessageBoxButtons.OK,MessageBoxIcon.Stop	);
			Application.Exit();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPredictiveEval));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miFile = new System.Windows.Forms.MenuItem();
			this.miFileNew = new System.Windows.Forms.MenuItem();
			this.miFileOpen = new System.Windows.Forms.MenuItem();
			this.miFileClose = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miFileSave = new System.Windows.Forms.MenuItem();
			this.miFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miFileExport = new System.Windows.Forms.MenuItem();
			this.miFileExportLevels = new System.Windows.Forms.MenuItem();
			this.miFileExportLevelsToExcel = new System.Windows.Forms.MenuItem();
			this.miFileExportModules = new System.Windows.Forms.MenuItem();
			this.miFileExportModuleToExcel = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miFilePageSetup = new System.Windows.Forms.MenuItem();
			this.miFilePrint = new System.Windows.Forms.MenuItem();
			this.miFilePrintLevels = new System.Windows.Forms.MenuItem();
			this.miFilePrintModules = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.miFileExit = new System.Windows.Forms.MenuItem();
			this.miEdit = new System.Windows.Forms.MenuItem();
			this.miEditPreferences = new System.Windows.Forms.MenuItem();
			this.miView = new System.Windows.Forms.MenuItem();
			this.miViewNavigationTree = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.miViewHighRiskModules = new System.Windows.Forms.MenuItem();
			this.miViewMediumRiskModules = new System.Windows.Forms.MenuItem();
			this.miViewLowRiskModules = new System.Windows.Forms.MenuItem();
			this.miReports = new System.Windows.Forms.MenuItem();
			this.miReportsProjectReport = new System.Windows.Forms.MenuItem();
			this.miHelp = new System.Windows.Forms.MenuItem();
			this.miHelpContents = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.miHelpReportBug = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.miHelpAbout = new System.Windows.Forms.MenuItem();
			this.tbMain = new System.Windows.Forms.ToolBar();
			this.tbbNew = new System.Windows.Forms.ToolBarButton();
			this.tbbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbbSave = new System.Windows.Forms.ToolBarButton();
			this.tbbSep1 = new System.Windows.Forms.ToolBarButton();
			this.tbbPrintL = new System.Windows.Forms.ToolBarButton();
			this.tbbPrintM = new System.Windows.Forms.ToolBarButton();
			this.tbbSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbbHide = new System.Windows.Forms.ToolBarButton();
			this.tbbShow = new System.Windows.Forms.ToolBarButton();
			this.tbbSep3 = new System.Windows.Forms.ToolBarButton();
			this.tbbToggleHigh = new System.Windows.Forms.ToolBarButton();
			this.tbbToggleMedium = new System.Windows.Forms.ToolBarButton();
			this.tbbToggleLow = new System.Windows.Forms.ToolBarButton();
			this.ilIconBar = new System.Windows.Forms.ImageList(this.components);
			this.tvMain = new System.Windows.Forms.TreeView();
			this.ilTree = new System.Windows.Forms.ImageList(this.components);
			this.cmTreeView = new System.Windows.Forms.ContextMenu();
			this.miOpen = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.miCollapse = new System.Windows.Forms.MenuItem();
			this.miExpand = new System.Windows.Forms.MenuItem();
			this.splitterHorizontal = new System.Windows.Forms.Splitter();
			this.cmLevelView = new System.Windows.Forms.ContextMenu();
			this.miLevelOpen = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.miLevelGenerateLevelReport = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.miLevelPrint = new System.Windows.Forms.MenuItem();
			this.miLevelExportCSV = new System.Windows.Forms.MenuItem();
			this.miLevelExportExcel = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.miLevelColumnPrefs = new System.Windows.Forms.MenuItem();
			this.lvModules = new System.Windows.Forms.ListView();
			this.cmModuleView = new System.Windows.Forms.ContextMenu();
			this.miModuleDetails = new System.Windows.Forms.MenuItem();
			this.miModuleView = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.miModulePrint = new System.Windows.Forms.MenuItem();
			this.miModuleExportExcel = new System.Windows.Forms.MenuItem();
			this.miModuleExportCSV = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.miModuleColumnPrefs = new System.Windows.Forms.MenuItem();
			this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlModules = new System.Windows.Forms.Panel();
			this.lblNoModules = new System.Windows.Forms.Label();
			this.splitterVertical = new System.Windows.Forms.Splitter();
			this.pnlLevels = new System.Windows.Forms.Panel();
			this.lvLevels = new System.Windows.Forms.ListView();
			this.lblNoLevels = new System.Windows.Forms.Label();
			this.lblNoProject = new System.Windows.Forms.Label();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
			this.printDoc = new System.Drawing.Printing.PrintDocument();
			this.dlgPrint = new System.Windows.Forms.PrintDialog();
			this.pnlMain.SuspendLayout();
			this.pnlModules.SuspendLayout();
			this.pnlLevels.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miFile,
																					  this.miEdit,
																					  this.miView,
																					  this.miReports,
																					  this.miHelp});
			// 
			// miFile
			// 
			this.miFile.Index = 0;
			this.miFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miFileNew,
																				   this.miFileOpen,
																				   this.miFileClose,
																				   this.menuItem2,
																				   this.miFileSave,
																				   this.miFileSaveAs,
																				   this.menuItem5,
																				   this.miFileExport,
																				   this.menuItem1,
																				   this.miFilePageSetup,
																				   this.miFilePrint,
																				   this.menuItem4,
																				   this.miFileExit});
			this.miFile.Text = "&File";
			// 
			// miFileNew
			// 
			this.miFileNew.Index = 0;
			this.miFileNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.miFileNew.Text = "&New...";
			this.miFileNew.Click += new System.EventHandler(this.miFileNew_Click);
			// 
			// miFileOpen
			// 
			this.miFileOpen.Enabled = false;
			this.miFileOpen.Index = 1;
			this.miFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.miFileOpen.Text = "&Open...";
			// 
			// miFileClose
			// 
			this.miFileClose.Index = 2;
			this.miFileClose.Text = "&Close";
			this.miFileClose.Click += new System.EventHandler(this.miFileClose_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// miFileSave
			// 
			this.miFileSave.Enabled = false;
			this.miFileSave.Index = 4;
			this.miFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.miFileSave.Text = "&Save";
			// 
			// miFileSaveAs
			// 
			this.miFileSaveAs.Enabled = false;
			this.miFileSaveAs.Index = 5;
			this.miFileSaveAs.Text = "Save &As...";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 6;
			this.menuItem5.Text = "-";
			// 
			// miFileExport
			// 
			this.miFileExport.Enabled = false;
			this.miFileExport.Index = 7;
			this.miFileExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.miFileExportLevels,
																						 this.miFileExportLevelsToExcel,
																						 this.miFileExportModules,
																						 this.miFileExportModuleToExcel});
			this.miFileExport.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.miFileExport.Text = "&Export";
			// 
			// miFileExportLevels
			// 
			this.miFileExportLevels.Enabled = false;
			this.miFileExportLevels.Index = 0;
			this.miFileExportLevels.Text = "All &Levels To CSV";
			this.miFileExportLevels.Click += new System.EventHandler(this.miFileExportLevels_Click);
			// 
			// miFileExportLevelsToExcel
			// 
			this.miFileExportLevelsToExcel.Enabled = false;
			this.miFileExportLevelsToExcel.Index = 1;
			this.miFileExportLevelsToExcel.Text = "All L&evels To Excel";
			// 
			// miFileExportModules
			// 
			this.miFileExportModules.Enabled = false;
			this.miFileExportModules.Index = 2;
			this.miFileExportModules.Text = "All &Modules To CSV";
			// 
			// miFileExportModuleToExcel
			// 
			this.miFileExportModuleToExcel.Enabled = false;
			this.miFileExportModuleToExcel.Index = 3;
			this.miFileExportModuleToExcel.Text = "All M&odules To Excel";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 8;
			this.menuItem1.Text = "-";
			// 
			// miFilePageSetup
			// 
			this.miFilePageSetup.Enabled = false;
			this.miFilePageSetup.Index = 9;
			this.miFilePageSetup.Text = "Pa&ge Setup...";
			// 
			// miFilePrint
			// 
			this.miFilePrint.Enabled = false;
			this.miFilePrint.Index = 10;
			this.miFilePrint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miFilePrintLevels,
																						this.miFilePrintModules});
			this.miFilePrint.Text = "&Print";
			// 
			// miFilePrintLevels
			// 
			this.miFilePrintLevels.Enabled = false;
			this.miFilePrintLevels.Index = 0;
			this.miFilePrintLevels.Text = "Print &Levels";
			// 
			// miFilePrintModules
			// 
			this.miFilePrintModules.Enabled = false;
			this.miFilePrintModules.Index = 1;
			this.miFilePrintModules.Text = "Print &Modules";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 11;
			this.menuItem4.Text = "-";
			// 
			// miFileExit
			// 
			this.miFileExit.Index = 12;
			this.miFileExit.Text = "E&xit";
			this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
			// 
			// miEdit
			// 
			this.miEdit.Index = 1;
			this.miEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miEditPreferences});
			this.miEdit.Text = "&Edit";
			// 
			// miEditPreferences
			// 
			this.miEditPreferences.Index = 0;
			this.miEditPreferences.Text = "&Preferences...";
			this.miEditPreferences.Click += new System.EventHandler(this.miEditPreferences_Click);
			// 
			// miView
			// 
			this.miView.Index = 2;
			this.miView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miViewNavigationTree,
																				   this.menuItem16,
																				   this.miViewHighRiskModules,
																				   this.miViewMediumRiskModules,
																				   this.miViewLowRiskModules});
			this.miView.Text = "&View";
			// 
			// miViewNavigationTree
			// 
			this.miViewNavigationTree.Checked = true;
			this.miViewNavigationTree.Index = 0;
			this.miViewNavigationTree.Text = "&Navigation";
			this.miViewNavigationTree.Click += new System.EventHandler(this.miViewNavigationTree_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// miViewHighRiskModules
			// 
			this.miViewHighRiskModules.Checked = true;
			this.miViewHighRiskModules.Index = 2;
			this.miViewHighRiskModules.Text = "&High Risk Modules";
			this.miViewHighRiskModules.Click += new System.EventHandler(this.miViewHighRiskModules_Click);
			// 
			// miViewMediumRiskModules
			// 
			this.miViewMediumRiskModules.Checked = true;
			this.miViewMediumRiskModules.Index = 3;
			this.miViewMediumRiskModules.Text = "&Medium Risk Modules";
			this.miViewMediumRiskModules.Click += new System.EventHandler(this.miViewMediumRiskModules_Click);
			// 
			// miViewLowRiskModules
			// 
			this.miViewLowRiskModules.Checked = true;
			this.miViewLowRiskModules.Index = 4;
			this.miViewLowRiskModules.Text = "&Low Risk Modules";
			this.miViewLowRiskModules.Click += new System.EventHandler(this.miViewLowRiskModules_Click);
			// 
			// miReports
			// 
			this.miReports.Index = 3;
			this.miReports.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miReportsProjectReport});
			this.miReports.Text = "&Reports";
			// 
			// miReportsProjectReport
			// 
			this.miReportsProjectReport.Index = 0;
			this.miReportsProjectReport.Text = "&Project Report";
			this.miReportsProjectReport.Click += new System.EventHandler(this.miReportsProjectReport_Click);
			// 
			// miHelp
			// 
			this.miHelp.Index = 4;
			this.miHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.miHelpContents,
																				   this.menuItem7,
																				   this.miHelpReportBug,
																				   this.menuItem13,
																				   this.miHelpAbout});
			this.miHelp.Text = "&Help";
			// 
			// miHelpContents
			// 
			this.miHelpContents.Index = 0;
			this.miHelpContents.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.miHelpContents.Text = "&Contents";
			this.miHelpContents.Click += new System.EventHandler(this.miHelpContents_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			// 
			// miHelpReportBug
			// 
			this.miHelpReportBug.Index = 2;
			this.miHelpReportBug.Text = "&Leave Feedback";
			this.miHelpReportBug.Click += new System.EventHandler(this.miHelpReportBug_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 3;
			this.menuItem13.Text = "-";
			// 
			// miHelpAbout
			// 
			this.miHelpAbout.Index = 4;
			this.miHelpAbout.Text = "&About";
			this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
			// 
			// tbMain
			// 
			this.tbMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					  this.tbbNew,
																					  this.tbbOpen,
																					  this.tbbSave,
																					  this.tbbSep1,
																					  this.tbbPrintL,
																					  this.tbbPrintM,
																					  this.tbbSep2,
																					  this.tbbHide,
																					  this.tbbShow,
																					  this.tbbSep3,
																					  this.tbbToggleHigh,
																					  this.tbbToggleMedium,
																					  this.tbbToggleLow});
			this.tbMain.ButtonSize = new System.Drawing.Size(16, 16);
			this.tbMain.DropDownArrows = true;
			this.tbMain.ImageList = this.ilIconBar;
			this.tbMain.Location = new System.Drawing.Point(0, 0);
			this.tbMain.Name = "tbMain";
			this.tbMain.ShowToolTips = true;
			this.tbMain.Size = new System.Drawing.Size(640, 28);
			this.tbMain.TabIndex = 0;
			this.tbMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbMain_ButtonClick);
			// 
			// tbbNew
			// 
			this.tbbNew.ImageIndex = 0;
			this.tbbNew.ToolTipText = "Create New Project";
			// 
			// tbbOpen
			// 
			this.tbbOpen.Enabled = false;
			this.tbbOpen.ImageIndex = 1;
			this.tbbOpen.ToolTipText = "Open Project";
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = false;
			this.tbbSave.ImageIndex = 6;
			this.tbbSave.ToolTipText = "Save Project";
			// 
			// tbbSep1
			// 
			this.tbbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbPrintL
			// 
			this.tbbPrintL.Enabled = false;
			this.tbbPrintL.ImageIndex = 2;
			this.tbbPrintL.ToolTipText = "Print Levels";
			// 
			// tbbPrintM
			// 
			this.tbbPrintM.Enabled = false;
			this.tbbPrintM.ImageIndex = 3;
			this.tbbPrintM.ToolTipText = "Print Modules";
			// 
			// tbbSep2
			// 
			this.tbbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbHide
			// 
			this.tbbHide.ImageIndex = 4;
			this.tbbHide.ToolTipText = "Hide Left Pane";
			// 
			// tbbShow
			// 
			this.tbbShow.ImageIndex = 5;
			this.tbbShow.ToolTipText = "Show Left Pane";
			// 
			// tbbSep3
			// 
			this.tbbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbbToggleHigh
			// 
			this.tbbToggleHigh.ImageIndex = 8;
			this.tbbToggleHigh.Pushed = true;
			this.tbbToggleHigh.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbToggleHigh.ToolTipText = "Toggle High Risk Modules";
			// 
			// tbbToggleMedium
			// 
			this.tbbToggleMedium.ImageIndex = 9;
			this.tbbToggleMedium.Pushed = true;
			this.tbbToggleMedium.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbToggleMedium.ToolTipText = "Toggle Medium Risk Modules";
			// 
			// tbbToggleLow
			// 
			this.tbbToggleLow.ImageIndex = 7;
			this.tbbToggleLow.Pushed = true;
			this.tbbToggleLow.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbbToggleLow.ToolTipText = "Toggle Low Risk Modules";
			// 
			// ilIconBar
			// 
			this.ilIconBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.ilIconBar.ImageSize = new System.Drawing.Size(16, 16);
			this.ilIconBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIconBar.ImageStream")));
			this.ilIconBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvMain
			// 
			this.tvMain.BackColor = System.Drawing.Color.DarkGray;
			this.tvMain.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvMain.HideSelection = false;
			this.tvMain.ImageIndex = 1;
			this.tvMain.ImageList = this.ilTree;
			this.tvMain.Location = new System.Drawing.Point(0, 28);
			this.tvMain.Name = "tvMain";
			this.tvMain.Size = new System.Drawing.Size(121, 313);
			this.tvMain.TabIndex = 1;
			this.tvMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvMain_MouseUp);
			this.tvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterSelect);
			// 
			// ilTree
			// 
			this.ilTree.ImageSize = new System.Drawing.Size(16, 16);
			this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
			this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmTreeView
			// 
			this.cmTreeView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.miOpen,
																					   this.menuItem6,
																					   this.miCollapse,
																					   this.miExpand});
			// 
			// miOpen
			// 
			this.miOpen.Index = 0;
			this.miOpen.Text = "&Open";
			this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// miCollapse
			// 
			this.miCollapse.Index = 2;
			this.miCollapse.Text = "&Collapse";
			this.miCollapse.Click += new System.EventHandler(this.miCollapse_Click);
			// 
			// miExpand
			// 
			this.miExpand.Index = 3;
			this.miExpand.Text = "&Expand";
			this.miExpand.Click += new System.EventHandler(this.miExpand_Click);
			// 
			// splitterHorizontal
			// 
			this.splitterHorizontal.Location = new System.Drawing.Point(121, 28);
			this.splitterHorizontal.Name = "splitterHorizontal";
			this.splitterHorizontal.Size = new System.Drawing.Size(3, 313);
			this.splitterHorizontal.TabIndex = 2;
			this.splitterHorizontal.TabStop = false;
			// 
			// cmLevelView
			// 
			this.cmLevelView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.miLevelOpen,
																						this.menuItem12,
																						this.miLevelGenerateLevelReport,
																						this.menuItem8,
																						this.miLevelPrint,
																						this.miLevelExportCSV,
																						this.miLevelExportExcel,
																						this.menuItem14,
																						this.miLevelColumnPrefs});
			// 
			// miLevelOpen
			// 
			this.miLevelOpen.Index = 0;
			this.miLevelOpen.Text = "&Open";
			this.miLevelOpen.Click += new System.EventHandler(this.miLevelOpen_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.Text = "-";
			// 
			// miLevelGenerateLevelReport
			// 
			this.miLevelGenerateLevelReport.Index = 2;
			this.miLevelGenerateLevelReport.Text = "&Details";
			this.miLevelGenerateLevelReport.Click += new System.EventHandler(this.miLevelGenerateLevelReport_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "-";
			// 
			// miLevelPrint
			// 
			this.miLevelPrint.Enabled = false;
			this.miLevelPrint.Index = 4;
			this.miLevelPrint.Text = "&Print";
			// 
			// miLevelExportCSV
			// 
			this.miLevelExportCSV.Enabled = false;
			this.miLevelExportCSV.Index = 5;
			this.miLevelExportCSV.Text = "Export To &CSV";
			// 
			// miLevelExportExcel
			// 
			this.miLevelExportExcel.Enabled = false;
			this.miLevelExportExcel.Index = 6;
			this.miLevelExportExcel.Text = "Export To &Excel";
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 7;
			this.menuItem14.Text = "-";
			// 
			// miLevelColumnPrefs
			// 
			this.miLevelColumnPrefs.Index = 8;
			this.miLevelColumnPrefs.Text = "Column P&references";
			this.miLevelColumnPrefs.Click += new System.EventHandler(this.miLevelColumnPrefs_Click);
			// 
			// lvModules
			// 
			this.lvModules.ContextMenu = this.cmModuleView;
			this.lvModules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvModules.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lvModules.FullRowSelect = true;
			this.lvModules.GridLines = true;
			this.lvModules.Location = new System.Drawing.Point(0, 0);
			this.lvModules.MultiSelect = false;
			this.lvModules.Name = "lvModules";
			this.lvModules.Size = new System.Drawing.Size(512, 151);
			this.lvModules.TabIndex = 5;
			this.lvModules.View = System.Windows.Forms.View.Details;
			this.lvModules.DoubleClick += new System.EventHandler(this.lvModules_DoubleClick);
			this.lvModules.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvModules_ColumnClick);
			// 
			// cmModuleView
			// 
			this.cmModuleView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.miModuleDetails,
																						 this.miModuleView,
																						 this.menuItem10,
																						 this.miModulePrint,
																						 this.miModuleExportExcel,
																						 this.miModuleExportCSV,
																						 this.menuItem11,
																						 this.miModuleColumnPrefs});
			// 
			// miModuleDetails
			// 
			this.miModuleDetails.Index = 0;
			this.miModuleDetails.Text = "&Details";
			this.miModuleDetails.Click += new System.EventHandler(this.miGenerateModuleReport_Click);
			// 
			// miModuleView
			// 
			this.miModuleView.Index = 1;
			this.miModuleView.Text = "&View Module Code";
			this.miModuleView.Click += new System.EventHandler(this.miModuleView_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.Text = "-";
			// 
			// miModulePrint
			// 
			this.miModulePrint.Enabled = false;
			this.miModulePrint.Index = 3;
			this.miModulePrint.Text = "&Print";
			// 
			// miModuleExportExcel
			// 
			this.miModuleExportExcel.Enabled = false;
			this.miModuleExportExcel.Index = 4;
			this.miModuleExportExcel.Text = "Export To &Excel";
			// 
			// miModuleExportCSV
			// 
			this.miModuleExportCSV.Enabled = false;
			this.miModuleExportCSV.Index = 5;
			this.miModuleExportCSV.Text = "Export To &CSV";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 6;
			this.menuItem11.Text = "-";
			// 
			// miModuleColumnPrefs
			// 
			this.miModuleColumnPrefs.Index = 7;
			this.miModuleColumnPrefs.Text = "Column P&references";
			this.miModuleColumnPrefs.Click += new System.EventHandler(this.miModuleColumnPrefs_Click);
			// 
			// dlgOpenFile
			// 
			this.dlgOpenFile.DefaultExt = "pre";
			this.dlgOpenFile.Filter = "Predictive Files|*.pre|All Files|*.*";
			this.dlgOpenFile.Title = "Choose a file ...";
			// 
			// pnlMain
			// 
			this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlMain.Controls.Add(this.pnlModules);
			this.pnlMain.Controls.Add(this.splitterVertical);
			this.pnlMain.Controls.Add(this.pnlLevels);
			this.pnlMain.Controls.Add(this.lblNoProject);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(124, 28);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(516, 313);
			this.pnlMain.TabIndex = 6;
			// 
			// pnlModules
			// 
			this.pnlModules.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlModules.Controls.Add(this.lvModules);
			this.pnlModules.Controls.Add(this.lblNoModules);
			this.pnlModules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlModules.Location = new System.Drawing.Point(0, 158);
			this.pnlModules.Name = "pnlModules";
			this.pnlModules.Size = new System.Drawing.Size(514, 153);
			this.pnlModules.TabIndex = 3;
			// 
			// lblNoModules
			// 
			this.lblNoModules.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoModules.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoModules.Location = new System.Drawing.Point(0, 0);
			this.lblNoModules.Name = "lblNoModules";
			this.lblNoModules.Size = new System.Drawing.Size(512, 151);
			this.lblNoModules.TabIndex = 0;
			this.lblNoModules.Text = "No Modules Exist";
			this.lblNoModules.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splitterVertical
			// 
			this.splitterVertical.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterVertical.Location = new System.Drawing.Point(0, 155);
			this.splitterVertical.Name = "splitterVertical";
			this.splitterVertical.Size = new System.Drawing.Size(514, 3);
			this.splitterVertical.TabIndex = 2;
			this.splitterVertical.TabStop = false;
			this.splitterVertical.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterVertical_SplitterMoved);
			// 
			// pnlLevels
			// 
			this.pnlLevels.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlLevels.Controls.Add(this.lvLevels);
			this.pnlLevels.Controls.Add(this.lblNoLevels);
			this.pnlLevels.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLevels.Location = new System.Drawing.Point(0, 0);
			this.pnlLevels.Name = "pnlLevels";
			this.pnlLevels.Size = new System.Drawing.Size(514, 155);
			this.pnlLevels.TabIndex = 1;
			// 
			// lvLevels
			// 
			this.lvLevels.BackColor = System.Drawing.Color.White;
			this.lvLevels.ContextMenu = this.cmLevelView;
			this.lvLevels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvLevels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lvLevels.FullRowSelect = true;
			this.lvLevels.GridLines = true;
			this.lvLevels.Location = new System.Drawing.Point(0, 0);
			this.lvLevels.MultiSelect = false;
			this.lvLevels.Name = "lvLevels";
			this.lvLevels.Size = new System.Drawing.Size(512, 153);
			this.lvLevels.TabIndex = 5;
			this.lvLevels.View = System.Windows.Forms.View.Details;
			this.lvLevels.DoubleClick += new System.EventHandler(this.lvLevels_DoubleClick);
			this.lvLevels.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvLevels_ColumnClick);
			// 
			// lblNoLevels
			// 
			this.lblNoLevels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoLevels.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoLevels.Location = new System.Drawing.Point(0, 0);
			this.lblNoLevels.Name = "lblNoLevels";
			this.lblNoLevels.Size = new System.Drawing.Size(512, 153);
			this.lblNoLevels.TabIndex = 0;
			this.lblNoLevels.Text = "No Levels Exist";
			this.lblNoLevels.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNoProject
			// 
			this.lblNoProject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoProject.Location = new System.Drawing.Point(0, 0);
			this.lblNoProject.Name = "lblNoProject";
			this.lblNoProject.Size = new System.Drawing.Size(514, 311);
			this.lblNoProject.TabIndex = 0;
			this.lblNoProject.Text = "No Project Loaded";
			this.lblNoProject.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dlgPageSetup
			// 
			this.dlgPageSetup.Document = this.printDoc;
			// 
			// dlgPrint
			// 
			this.dlgPrint.AllowPrintToFile = false;
			this.dlgPrint.Document = this.printDoc;
			// 
			// frmPredictiveEval
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 341);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.splitterHorizontal);
			this.Controls.Add(this.tvMain);
			this.Controls.Add(this.tbMain);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmPredictiveEval";
			this.Text = "Predictive Eval";
			this.Resize += new System.EventHandler(this.frmPredictiveLite_Resize);
			this.Load += new System.EventHandler(this.frmPredictiveLite_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlModules.ResumeLayout(false);
			this.pnlLevels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handles the Click Event of the Menu Item used to create a new project
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void miFileNew_Click(object sender, System.EventArgs e)
		{
			// The whole form is disabled while the project is built, so no menu or toolbar input
			// reaches it; it is re-enabled below whatever the outcome.
			this.Enabled = false;
			//We are creating a new project, so we build a dummy one to use until the project gets saved to the file system
			PredInterface.Classes.Project tempProject = new Project(PredBase.Classes.SystemConfiguration.TemporaryCodeZip, PredBase.Classes.SystemConfiguration.TemporarySaveFile);
			// Creation receives the configured source directory, a one-year development cycle and
			// the current window geometry and print settings; on false nothing below changes and
			// any open project stays loaded.
			bool success = tempProject.CreateNewProject(this.Config.DisplayProjectErrors, this.Config.SourceDirectory, ErrorTrendThreshold.DevelopmentCycles.OneYear, this.Location, this.Size, dlgPrint.PrinterSettings, dlgPageSetup.PageSettings, PredInterface.Classes.ProductLine.Products.Lite);
			if(success) 
			{
				//close any opened file
				this.Project_Unloaded();
				// Assigned only after Project_Unloaded, which sets myProject to null, and before
				// Project_Loaded, which builds the tree from myProject.RootLevel.
				this.myProject = tempProject;
				// A new project's module code is read from the temporary zip; DisplayModuleData is
				// given this path.
				fileLocation =  PredBase.Classes.SystemConfiguration.TemporaryCodeZip;
				this.Project_Loaded("<New Project>");
				//select the root node so that modules and levels can be added, if necessary
				tvMain.SelectedNode = tvMain.Nodes[0];
			}
			this.Enabled = true;
			// Brings the window back to the front once it is enabled again.
			this.Activate();
		}

		private void miReportsProjectReport_Click(object sender, EventArgs e)
		{
			// myProject is non-null here because this item is enabled only between Project_Loaded
			// and Project_Unloaded.
			myProject.DisplayProjectReport (dlgPrint.PrinterSettings, dlgPageSetup.PageSettings, ProductLine.Products.Lite);
		}

		private void miFileClose_Click(object sender, System.EventArgs e)
		{
			this.Project_Unloaded();
		}

		private void miFileExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Handles the Click Event of the Menu Item used to save the levels
		/// </summary>
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void miFileExportLevels_Click(object sender, System.EventArgs e)
		{
			// Guards the no-project state, in which there is nothing to export.
			if (myProject != null) 
			{
				// dlgSaveFile is shared by project, CSV and Excel saves, so its filter, extension
				// and folder are reset before each use.
				this.SetupSaveDialogForCSV();
			
				if(dlgSaveFile.ShowDialog() == DialogResult.OK) 
				{
					// Only an OK result writes; Cancel writes nothing.
					this.myProject.ExportAllLevelsToCSV(this.Config, dlgSaveFile.FileName);			
				}
			}
		}

		private void miEditPreferences_Click(object sender, System.EventArgs e)
		{
			ShowPreferencesMenu(PreferenceTabConstants.GENERAL);
		}

		private void miHelpAbout_Click(object sender, System.EventArgs e)
		{
			About form = new About();
			form.ShowDialog();
			// Needed because a form shown with ShowDialog is hidden, not disposed, when it closes.
			form.Dispose();
		}

		private void miHelpReportBug_Click(object sender, System.EventArgs e)
		{
			string address = "http://www.vendor.example/feedback.asp";
			try
			{
				// Starting a process with an address relies on the shell to hand it to the
				// browser.
				System.Diagnostics.Process.Start(address);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// Mono takes the address for a program name; xdg-open hands it to the desktop's browser.
				System.Diagnostics.Process.Start("xdg-open", address);
			}
		}

		//methods for the view menu
		private void miViewNavigationTree_Click(object sender, System.EventArgs e)
		{
			// The menu check is the only record of tree visibility; the toolbar Hide and Show
			// buttons set it too, so both paths agree.
			if (this.miViewNavigationTree.Checked) 
			{
				this.miViewNavigationTree.Checked = false;
				this.tvMain.Hide();
			}else{
				this.miViewNavigationTree.Checked = true;
				this.tvMain.Show();
			}
		}

		private void miViewHighRiskModules_Click(object sender, System.EventArgs e)
		{
			// Menu check and toolbar Pushed state are flipped together because fillModules reads
			// the Pushed states, not the menu.
			if (this.miViewHighRiskModules.Checked) 
			{
				miViewHighRiskModules.Checked = false;
				tbbToggleHigh.Pushed = false;
			}else{
				miViewHighRiskModules.Checked = true;
				tbbToggleHigh.Pushed = true;
			}
			RefreshListViews();
		}

		private void miViewMediumRiskModules_Click(object sender, System.EventArgs e)
		{
			// Same pairing as the high-risk toggle, for medium-risk modules.
			if (this.miViewMediumRiskModules.Checked) 
			{
				miViewMediumRiskModules.Checked = false;
				tbbToggleMedium.Pushed = false;
			}else{
				miViewMediumRiskModules.Checked = true;
				tbbToggleMedium.Pushed = true;
			}
			RefreshListViews();
		}

		private void miViewLowRiskModules_Click(object sender, System.EventArgs e)
		{
			// Same pairing as the high-risk toggle, for low-risk modules.
			if (this.miViewLowRiskModules.Checked) 
			{
				miViewLowRiskModules.Checked = false;
				tbbToggleLow.Pushed = false;
			}else{
				miViewLowRiskModules.Checked = true;
				tbbToggleLow.Pushed = true;
			}
			RefreshListViews();
		}

		private void miHelpContents_Click(object sender, System.EventArgs e)
		{
			// Opens the help file named in SystemConfiguration, owned by this window.
			Help.ShowHelp(this, PredBase.Classes.SystemConfiguration.HelpFile);
		}
		#region tvMain context menu handlers
		private void miOpen_Click(object sender, System.EventArgs e)
		{
			//this is the overriden "Open" method for when the user right clicks on the
			//tree view control
			if (this.RCNode != null) 
			{
				// Expand, then select: selecting raises AfterSelect, which refills both lists for
				// that level.
				this.RCNode.Expand();
				tvMain.SelectedNode = this.RCNode;
			}
		}

		private void miCollapse_Click(object sender, System.EventArgs e)
		{
			// A null RCNode means the last right-click missed every node, so nothing is collapsed.
			if (this.RCNode != null) 
			{
				this.RCNode.Collapse();
			}
		}

		private void miExpand_Click(object sender, System.EventArgs e)
		{
			if (this.RCNode != null) 
			{
				this.RCNode.Expand();
			}
		}
		#endregion

		#region lvLevels context menu handlers
		private void miLevelOpen_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so index 0 is the only selected row; with no selection nothing
			// happens.
			if (lvLevels.SelectedItems.Count > 0) 
			{
				// Each level row carries its tree node; selecting that node raises AfterSelect, so
				// the lists move down to that level.
				tvMain.SelectedNode = ((LevelListViewItem)lvLevels.SelectedItems[0]).Node;
			}
		}

		private void miLevelColumnPrefs_Click(object sender, System.EventArgs e)
		{
			ShowPreferencesMenu(PreferenceTabConstants.LEVEL_COLUMNS);
		}
		#endregion
		#region lvLevels event handling
		private void lvLevels_DoubleClick(object sender, System.EventArgs e)
		{
			if (lvLevels.SelectedItems.Count > 0) 
			{
				// Same navigation as the Open context item.
				tvMain.SelectedNode = ((LevelListViewItem)lvLevels.SelectedItems[0]).Node;
			}
		}

		private void miLevelGenerateLevelReport_Click(object sender, EventArgs e)
		{
			if(lvLevels.SelectedItems.Count > 0)
			{
				// The row's node is cast to PTreeNode, whose levels field holds the Level to
				// report on.
				PredBase.Classes.Level level = ((PTreeNode) ((LevelListViewItem) lvLevels.SelectedItems[0]).Node).levels;
				myProject.DisplayLevelReport (level, dlgPrint.PrinterSettings, dlgPageSetup.PageSettings, PredInterface.Classes.ProductLine.Products.Lite);
			}
		}
		#endregion

		#region lvModules context menu handlers
		private void miModuleColumnPrefs_Click(object sender, System.EventArgs e)
		{
			ShowPreferencesMenu(PreferenceTabConstants.MODULE_COLUMNS);
		}

		private void miGenerateModuleReport_Click(object sender, EventArgs e)
		{
			// MultiSelect is off on lvModules, so the first selected item is the chosen row;
			// Project_Unloaded empties the list, so no row is selectable without a project.
			if(lvModules.SelectedItems.Count > 0)
			{
				PredBase.Classes.CodeModule codeModule = ((ModuleListViewItem) lvModules.SelectedItems[0]).module;
				myProject.DisplayModuleReport (codeModule, dlgPrint.PrinterSettings, dlgPageSetup.PageSettings, PredInterface.Classes.ProductLine.Products.Lite);
			}
		}
		#endregion
		#region lvModules event handling
		private void lvModules_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click opens the same details report as the context menu.
			miGenerateModuleReport_Click(sender, e);
		}

		private void miModuleView_Click(object sender, System.EventArgs e)
		{
			if (lvModules.SelectedItems.Count > 0) 
			{
				PredBase.Classes.CodeModule codeModule = ((ModuleListViewItem) lvModules.SelectedItems[0]).module;
				// fileLocation tells the viewer where to read the module's code: the temporary zip
				// for a new project, the opened file otherwise.
				myProject.DisplayModuleData (codeModule, fileLocation, dlgPrint.PrinterSettings, dlgPageSetup.PageSettings);
			}
		}
		#endregion

		private void tvMain_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every tree node must be a PTreeNode for this cast; the level's modules are copied to
			// an array and filtered by the three risk toggle buttons.
			ListViews.fillLevels(lvLevels, tvMain.SelectedNode, Config);
			ListViews.fillModules(lvModules, ((PTreeNode) tvMain.SelectedNode).levels.Modules.ToArray(typeof(CodeModule)) as CodeModule[], this.Config, tbbToggleHigh.Pushed, tbbToggleMedium.Pushed, tbbToggleLow.Pushed);
		}

		private void tvMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button.Equals(MouseButtons.Right))
			{
				// GetNodeAt returns null over empty space; the menu is still shown, and its
				// handlers check for null.
				this.RCNode = this.tvMain.GetNodeAt(e.X, e.Y);
				// The tree has no ContextMenu property set, so the menu is shown by hand after
				// RCNode is stored.
				this.cmTreeView.Show(this.tvMain, new Point(e.X, e.Y));
			}
		}

		private void tbMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by reference; New reuses the menu handler, and Hide and Show
			// update miViewNavigationTree as that menu does.
			if(e.Button.Equals(this.tbbNew)) 
			{
				this.miFileNew_Click(sender, e);
			}else if(e.Button.Equals(this.tbbHide)) {
				this.miViewNavigationTree.Checked = false;
				this.tvMain.Hide();
			}else if(e.Button.Equals(this.tbbShow)) {
				this.miViewNavigationTree.Checked = true;
				this.tvMain.Show();
			}else if(e.Button.Equals(tbbToggleHigh)) {
				// The toggle button's Pushed state is copied to the matching menu check, then the
				// lists are refilled with the new filter.
				if(e.Button.Pushed) 
				{
					this.miViewHighRiskModules.Checked = true;
				}else{
					this.miViewHighRiskModules.Checked = false;
				}
				this.RefreshListViews();
			}else if(e.Button.Equals(tbbToggleMedium)) {
				if(e.Button.Pushed) 
				{
					this.miViewMediumRiskModules.Checked = true;
				}else{
					this.miViewMediumRiskModules.Checked = false;
				}
				this.RefreshListViews();
			}else if(e.Button.Equals(tbbToggleLow)) {
				if(e.Button.Pushed) 
				{
					this.miViewLowRiskModules.Checked = true;
				}else{
					this.miViewLowRiskModules.Checked = false;
				}
				this.RefreshListViews();
			}
		}

		private void frmPredictiveLite_Resize(object sender, System.EventArgs e)
		{
			Handle_Resize();
		}

		/// <summary>
		/// The 3 subtracted is the height of splitterVertical. For example, pnlMain at 313 high
		/// with ratio 0.33 gives 310 × 0.33 = 102.3, cast down to 102 pixels for the levels pane;
		/// the fill-docked modules pane takes the rest.
		/// </summary>
		private void Handle_Resize()
		{
			// resizes the Levels View Panel using the same ratio previously defined by the user
			this.pnlLevels.Height = (int)((this.pnlMain.Size.Height-3) * LevelsPanelRatio);
		}

		private void splitterVertical_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Save the current size of each panel to restore when resizing
			LevelsPanelSize =this.pnlLevels.Size.Height;
			ModulesPanelSize = this.pnlModules.Size.Height;
			// The heights are floats, so the division keeps the fraction: levels 150 and modules
			// 160 give 150/310 ≈ 0.484, which Handle_Resize then applies on every resize.
			LevelsPanelRatio = LevelsPanelSize / (LevelsPanelSize + ModulesPanelSize);
		}

		private void Project_Unloaded()
		{
			// Returns to the start state: empty tree and lists, no project, report menu disabled
			// and the plain title; fileLocation is left as it was.
			this.tvMain.Nodes.Clear();
			this.tvMain.BackColor = Color.DarkGray;
			this.lvLevels.Items.Clear();
			this.lvModules.Items.Clear();
			this.myProject = null;
			this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
            // Hiding both panes and showing lblNoProject leaves it as the only visible content of pnlMain.
            this.pnlLevels.Visible = false;
            this.pnlModules.Visible = false;
            this.lblNoProject.Visible = true;
			miReportsProjectReport.Enabled = false;
			this.Text = "Predictive Eval";
		}

		private void ShowPreferencesMenu(int defaultTab)
		{
            // The dialog receives Config; only an OK result writes it to disk and rebuilds the
            // lists, and Cancel changes nothing here.
            ProgConfigPro form = new ProgConfigPro(Config, defaultTab);
            if (form.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only IOException is caught; after the warning the lists are still rebuilt
                    // from the in-memory Config.
                    this.Config.WriteConfigFile();
                }
                catch (System.IO.IOException ex)
                {
                    MessageBox.Show(this, "Error Writing Configuration file.  Application will continue normally, but changes will not be saved." +
                        "\nInner Exception: " + ex.Message, "Configuration Data Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // ListView.Clear removes columns as well as items, so headers are rebuilt before
                // RefreshListViews refills rows; with no node selected the lists stay empty.
                this.lvLevels.Clear();
                this.lvModules.Clear();
                ListViews.fillModuleColumnHeaders(this.lvModules, Config, Project.Mode.Standard);
                ListViews.fillLevelColumnHeaders(this.lvLevels, Config, Project.Mode.Standard);
                RefreshListViews();
            }
            // Disposed for either result, since ShowDialog does not dispose the form.
            form.Dispose();
		}

		private void Project_Loaded(string projectName)
		{
			pnlMain.BorderStyle = BorderStyle.None;
			lblNoProject.Visible = false;
			pnlLevels.Visible = true;
			pnlModules.Visible = true;
			// Handle_Resize below sizes the pane from LevelsPanelRatio; these two fields feed that
			// ratio only when the splitter moves.
			LevelsPanelSize = (float)(this.Size.Height * 0.33);  //we want the top pane to be around 33% of the window, so we start with that
			ModulesPanelSize =  this.Size.Height - LevelsPanelSize;
			miReportsProjectReport.Enabled = true;
			tvMain.BackColor = Color.White;
			// myProject must already be assigned because the tree is built from its RootLevel;
			// callers select Nodes[0] afterwards.
			TreeViews.FillMainTreeView(tvMain, myProject.RootLevel);
			Handle_Resize();
			UpdateTitleBar(projectName);
		}

		private void UpdateTitleBar(string projectName) 
		{
			this.Text = "Predictive Eval - " + projectName;
		}

		private void AddItemsToTreeView(PTreeNode tn) 
		{
			tvMain.Nodes.Add(tn);
		}

		private void RefreshListViews() 
		{
			// With no selected node, as when no project is open, nothing is refilled.
			if (tvMain.SelectedNode != null) 
			{
				ListViews.fillModules(lvModules, ((PTreeNode) tvMain.SelectedNode).levels.Modules.ToArray(typeof(CodeModule)) as CodeModule[], this.Config, this.tbbToggleHigh.Pushed, this.tbbToggleMedium.Pushed, this.tbbToggleLow.Pushed);
				ListViews.fillLevels(lvLevels, tvMain.SelectedNode, Config);
			}
		}

		private void SetupSaveDialogForProject() 
		{
			// Same folder and cleared name as the other setups; only the filter and extension
			// differ.
			this.dlgSaveFile.InitialDirectory = this.Config.OutputDirectory;
			this.dlgSaveFile.Filter = "PRE Files|*.pre|All Files|*.*";
			// FilterIndex is 1-based, so 1 picks the file-type entry over All Files.
			this.dlgSaveFile.FilterIndex = 1;
			this.dlgSaveFile.DefaultExt = "pre";
			this.dlgSaveFile.FileName = "";
		}

		private void SetupSaveDialogForCSV() 
		{
			this.dlgSaveFile.InitialDirectory = this.Config.OutputDirectory;
			this.dlgSaveFile.Filter = "CSV Files|*.csv|All Files|*.*";
			this.dlgSaveFile.FilterIndex = 1;
			// DefaultExt is appended when the user types a name without an extension.
			this.dlgSaveFile.DefaultExt = "csv";
			this.dlgSaveFile.FileName = "";
		}

		private void SetupSaveDialogForExcel() 
		{
			this.dlgSaveFile.InitialDirectory = this.Config.OutputDirectory;
			this.dlgSaveFile.Filter = "Excel Files|*.xls|All Files|*.*";
			this.dlgSaveFile.FilterIndex = 1;
			this.dlgSaveFile.DefaultExt = "xls";
			this.dlgSaveFile.FileName = "";
		}

		/// <summary>
		/// Worked case: both fields start at column 0 ascending, so the first click on column 0
		/// sorts it descending. A click on column 2 then sorts ascending, and a second click on
		/// column 2 sorts descending.
		/// </summary>
		private void lvLevels_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//if its the same column they clicked last, then toggle the sort direction
			if (e.Column == lastColumnSorted) 
			{
				if (SortType == SortOrder.Ascending) 
				{
					SortType = SortOrder.Descending;
				}else{
					SortType = SortOrder.Ascending;
				}
			}else{
				//otherwise, sort it up first
				lastColumnSorted = e.Column;
				SortType = SortOrder.Ascending;
			}
			// A fresh comparer carries the column and direction; Sort reorders the rows already in
			// the list.
			lvLevels.ListViewItemSorter = new ListViewItemComparer(e.Column, SortType);
			lvLevels.Sort();
		}

		/// <summary>
		/// Mirrors the levels handler with its own last column and direction, so sorting one list
		/// leaves the other's state alone.
		/// </summary>
		private void lvModules_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			//if its the same column they clicked last, then toggle the sort direction
			if (e.Column == lastModuleColumnSorted) 
			{
				if (ModuleSortType == SortOrder.Ascending) 
				{
					ModuleSortType = SortOrder.Descending;
				}else{
					ModuleSortType = SortOrder.Ascending;
				}
			}else{
				//otherwise, sort it up first
				lastModuleColumnSorted = e.Column;
				ModuleSortType = SortOrder.Ascending;
			}
			lvModules.ListViewItemSorter = new ListViewItemComparer(e.Column, ModuleSortType);
			lvModules.Sort();
		}

		private bool OpenProjectFile(string fileName) 
		{
			bool retVal = false;
			// The form is disabled during loading, as in File > New.
			this.Enabled = false;
			//Create a new empty project, because we don't know what type we will be opening yet
			this.myProject = new PredInterface.Classes.Project(PredBase.Classes.SystemConfiguration.TemporaryCodeZip, PredBase.Classes.SystemConfiguration.TemporarySaveFile);
			// OpenProject returns false both for a bad file and for a user cancel; OpenCancelled
			// separates the two, so a cancel shows no warning.
			bool success = this.myProject.OpenProject(fileName, this.Location, this.Size);
			if(success) 
			{
				fileLocation = fileName;
				// Project_Loaded builds the tree; the root selection after it raises AfterSelect,
				// which fills both lists for the root level.
				this.Project_Loaded(fileName);
				//select the root node so that modules and levels can be displayed
				tvMain.SelectedNode = tvMain.Nodes[0];
				retVal = true;
			}else{
				if (!this.myProject.OpenCancelled) 
				{
					MessageBox.Show ("Project file was missing or corrupt.", "Invalid Project File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				// On failure the new Project object is dropped and myProject is left null.
				this.myProject = null;
				retVal = false;
			}
			this.Enabled = true;
			this.Activate();
			// True only when the file opened and the tree was built.
			return retVal;
		}

    }
}
