/*
 * Edits a Configuration object through a modal tool window with four tabs: risk threshold colors
 * and a project-errors flag, default source and output directories, and ordered column lists for
 * module and level views, each split into Standard, Heuristic and Error Trend pages. The
 * constructor copies the configuration into the controls, and every later edit changes only the
 * controls. Save Changes then validates both directories, writes all values back into the same
 * Configuration instance and sets DialogResult to OK. Each column page pairs an Available and a
 * Displayed list box. Shared click handlers pick the pair from the sender and call the MoveFromTo,
 * MoveUp and MoveDown helpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PredInterface.Config;
using PredBase.Classes;
using PredInterface.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Summary description for ProgConfigPro.
	/// </summary>
	public class ProgConfigPro : System.Windows.Forms.Form
	{
		//we have to store the configuration object
		private Configuration Config;

		private System.Windows.Forms.TabControl tcMain;
		private System.Windows.Forms.TabPage tpGeneral;
		private System.Windows.Forms.TabPage tpFileLocations;
		private System.Windows.Forms.TabPage tpLevelColumns;
		private System.Windows.Forms.TabPage tpModuleColumns;
		private System.Windows.Forms.Panel pnlThresholdColors;
		private System.Windows.Forms.Label lblThresholdColors;
		private System.Windows.Forms.Button btnRestoreDefaultColors;
		private System.Windows.Forms.Label lblLowRisk;
		private System.Windows.Forms.Label lblMediumRisk;
		private System.Windows.Forms.Label lblHighRisk;
		/// <summary>
		/// The BackColor of each of the three risk buttons holds the pending color; nothing else
		/// stores these colors until the save handler copies them into the configuration.
		/// </summary>
		private System.Windows.Forms.Button btnHighRisk;
		private System.Windows.Forms.Button btnMediumRisk;
		private System.Windows.Forms.Button btnLowRisk;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnSaveChanges;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// One color dialog serves all three risk buttons, so each handler seeds it with that
		/// button's current color before showing it.
		/// </summary>
		private System.Windows.Forms.ColorDialog cdColorChooser;
		private System.Windows.Forms.TextBox tbDefaultSourceDirectory;
		private System.Windows.Forms.Label lblDefaultSourceDirectory;
		private System.Windows.Forms.Button btnDefaultSourceDirectory;
		private System.Windows.Forms.Button btnDefaultOutputDirectory;
		private System.Windows.Forms.Label lblDefaultOutputDirectory;
		private System.Windows.Forms.TextBox tbDefaultOutputDirectory;
		/// <summary>
		/// Shared by both directory pickers, each of which sets SelectedPath from its own text box
		/// every time before showing the dialog.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
		private System.Windows.Forms.Button btnRestoreFileLocationDefaults;
		private System.Windows.Forms.Panel pnlProjectErrors;
		private System.Windows.Forms.Label lblProjectErrors;
		private System.Windows.Forms.CheckBox cbDisplayProjectErrors;
		private System.Windows.Forms.TabControl tcModuleColumns;
		private System.Windows.Forms.TabPage tpStandard;
		private System.Windows.Forms.TabPage tpHeuristic;
		private System.Windows.Forms.TabPage tpErrorTrend;
		private System.Windows.Forms.Label lblModuleDisplayedColumns;
		private System.Windows.Forms.Label lblModuleAvailableColumns;
		private System.Windows.Forms.Button btnRestoreDefaultStandardModuleList;
		private System.Windows.Forms.Button btnModuleStandardMoveDown;
		private System.Windows.Forms.Button btnModuleStandardMoveUp;
		private System.Windows.Forms.Button btnModuleStandardMoveLeft;
		private System.Windows.Forms.Button btnModuleStandardMoveRight;
		/// <summary>
		/// Displayed lists use MultiExtended selection, so the move helpers handle several selected
		/// rows at once; the save handler writes back every item in on-screen order, whatever is
		/// selected.
		/// </summary>
		private System.Windows.Forms.ListBox lbModuleStandardDisplayedColumns;
		/// <summary>
		/// Available lists start with the default columns that the matching displayed list lacks,
		/// so any item can be moved back and forth between the two boxes of a page.
		/// </summary>
		private System.Windows.Forms.ListBox lbModuleStandardAvailableColumns;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnModuleErrorTrendMoveDown;
		private System.Windows.Forms.Button btnModuleErrorTrendMoveUp;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabControl tcLevelColumns;
		private System.Windows.Forms.TabPage tpLevelStandard;
		private System.Windows.Forms.Button btnRestoreDefaultStandardLevelList;
		private System.Windows.Forms.Button btnLevelStandardMoveDown;
		private System.Windows.Forms.Button btnLevelStandardMoveUp;
		private System.Windows.Forms.Button btnLevelStandardMoveLeft;
		private System.Windows.Forms.Button btnLevelStandardMoveRight;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ListBox lbLevelStandardDisplayedColumns;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ListBox lbLevelStandardAvailableColumns;
		private System.Windows.Forms.TabPage tpLevelHeuristic;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tpLevelErrorTrend;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ListBox lbModuleHeuristicDisplayedColumns;
		private System.Windows.Forms.ListBox lbModuleHeuristicAvailableColumns;
		private System.Windows.Forms.Button btnRestoreDefaultHeuristicModuleList;
		private System.Windows.Forms.Button btnModuleHeuristicMoveDown;
		private System.Windows.Forms.Button btnModuleHeuristicMoveUp;
		private System.Windows.Forms.Button btnModuleHeuristicMoveLeft;
		private System.Windows.Forms.Button btnModuleHeuristicMoveRight;
		private System.Windows.Forms.Button btnRestoreDefaultErrorTrendModuleList;
		private System.Windows.Forms.Button btnModuleErrorTrendMoveLeft;
		private System.Windows.Forms.Button btnModuleErrorTrendMoveRight;
		private System.Windows.Forms.ListBox lbModuleErrorTrendDisplayedColumns;
		private System.Windows.Forms.ListBox lbModuleErrorTrendAvailableColumns;
		private System.Windows.Forms.Button btnRestoreDefaultHeuristicLevelList;
		private System.Windows.Forms.Button btnLevelHeuristicMoveLeft;
		private System.Windows.Forms.Button btnLevelHeuristicMoveRight;
		private System.Windows.Forms.ListBox lbLevelHeuristicDisplayedColumns;
		private System.Windows.Forms.ListBox lbLevelHeuristicAvailableColumns;
		private System.Windows.Forms.Button btnRestoreDefaultErrorTrendLevelList;
		private System.Windows.Forms.Button btnLevelErrorTrendMoveDown;
		private System.Windows.Forms.Button btnLevelErrorTrendMoveUp;
		private System.Windows.Forms.Button btnLevelErrorTrendMoveLeft;
		private System.Windows.Forms.Button btnLevelErrorTrendMoveRight;
		private System.Windows.Forms.ListBox lbLevelErrorTrendDisplayedColumns;
		private System.Windows.Forms.ListBox lbLevelErrorTrendAvailableColumns;
		private System.Windows.Forms.Button btnLevelHeuristicMoveDown;
        private System.Windows.Forms.Button btnLevelHeuristicMoveUp;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// tab picks the starting page by index in tcMain.TabPages, which follows the order the
		/// pages are added: 0 General, 1 File Locations, 2 Module Columns, 3 Level Columns. The
		/// config object is kept by reference, so a save changes the caller's instance.
		/// </summary>
		public ProgConfigPro(Configuration config, int tab)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//store the config
			this.Config = config;

			//load the thresholds
			btnHighRisk.BackColor = this.Config.HighColor;
			btnMediumRisk.BackColor = this.Config.MediumColor;
			btnLowRisk.BackColor = this.Config.LowColor;

			//load file locations
			tbDefaultSourceDirectory.Text = this.Config.SourceDirectory; 
			tbDefaultOutputDirectory.Text = this.Config.OutputDirectory; 

			//module columns
			foreach (string s in this.Config.StandardModuleList)
			{
				// Displayed items keep the stored order, including any stored name that is not
				// among the defaults.
				lbModuleStandardDisplayedColumns.Items.Add(s);
			}

			foreach (string s in DefaultConfiguration.ModuleColumnsProStandard)
			{
				// Available columns are the defaults minus the displayed ones; for example
				// defaults A,B,C with stored list C,A give Displayed C,A and Available B.
				if (! this.Config.StandardModuleList.Contains(s))
				{
					lbModuleStandardAvailableColumns.Items.Add(s);
				}
			}
			
			foreach (string s in this.Config.HeuristicModuleList)
			{
				lbModuleHeuristicDisplayedColumns.Items.Add(s);
			}

			foreach (string s in DefaultConfiguration.ModuleColumnsProHeuristic)
			{
				if (!this.Config.HeuristicModuleList.Contains(s))
				{
					lbModuleHeuristicAvailableColumns.Items.Add(s);
				}
			}
			
			foreach (string s in this.Config.ErrorTrendModuleList)
			{
				lbModuleErrorTrendDisplayedColumns.Items.Add(s);
			}

			foreach (string s in DefaultConfiguration.ModuleColumnsProErrorTrend)
			{
				if (!this.Config.ErrorTrendModuleList.Contains(s))
				{
					lbModuleErrorTrendAvailableColumns.Items.Add(s);
				}
			}

			//level columns
			foreach (string s in this.Config.StandardLevelList)
			{
				lbLevelStandardDisplayedColumns.Items.Add(s);
			}

			// All three level pages take their available columns from the same LevelColumnsPro
			// defaults, while each module page has its own default array.
			foreach (string s in DefaultConfiguration.LevelColumnsPro)
			{
				if (!this.Config.StandardLevelList.Contains(s))
				{
					lbLevelStandardAvailableColumns.Items.Add(s);
				}
			}

			foreach (string s in this.Config.HeuristicLevelList)
			{
				lbLevelHeuristicDisplayedColumns.Items.Add(s);
			}

			foreach (string s in DefaultConfiguration.LevelColumnsPro)
			{
				if (!this.Config.HeuristicLevelList.Contains(s))
				{
					lbLevelHeuristicAvailableColumns.Items.Add(s);
				}
			}

			foreach (string s in this.Config.ErrorTrendLevelList)
			{
				lbLevelErrorTrendDisplayedColumns.Items.Add(s);
			}

			foreach (string s in DefaultConfiguration.LevelColumnsPro)
			{
				if (!this.Config.ErrorTrendLevelList.Contains(s))
				{
					lbLevelErrorTrendAvailableColumns.Items.Add(s);
				}
			}
			
			// The checkbox mirrors the flag, and the save handler writes it back in the same
			// two-branch way.
			if (this.Config.DisplayProjectErrors)
			{
				this.cbDisplayProjectErrors.Checked = true; 
			}
			else
			{
				this.cbDisplayProjectErrors.Checked = false; 
			}

			//set the starting tab
			tcMain.SelectedTab = tcMain.TabPages[tab]; 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard designer pattern: the components container is released only on explicit
			// disposal, before the base form disposes its own controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgConfigPro));
			this.tcMain = new System.Windows.Forms.TabControl();
			this.tpGeneral = new System.Windows.Forms.TabPage();
			this.pnlProjectErrors = new System.Windows.Forms.Panel();
			this.cbDisplayProjectErrors = new System.Windows.Forms.CheckBox();
			this.lblProjectErrors = new System.Windows.Forms.Label();
			this.pnlThresholdColors = new System.Windows.Forms.Panel();
			this.btnLowRisk = new System.Windows.Forms.Button();
			this.btnMediumRisk = new System.Windows.Forms.Button();
			this.btnHighRisk = new System.Windows.Forms.Button();
			this.lblLowRisk = new System.Windows.Forms.Label();
			this.lblMediumRisk = new System.Windows.Forms.Label();
			this.lblThresholdColors = new System.Windows.Forms.Label();
			this.lblHighRisk = new System.Windows.Forms.Label();
			this.btnRestoreDefaultColors = new System.Windows.Forms.Button();
			this.tpFileLocations = new System.Windows.Forms.TabPage();
			this.btnRestoreFileLocationDefaults = new System.Windows.Forms.Button();
			this.btnDefaultOutputDirectory = new System.Windows.Forms.Button();
			this.lblDefaultOutputDirectory = new System.Windows.Forms.Label();
			this.tbDefaultOutputDirectory = new System.Windows.Forms.TextBox();
			this.btnDefaultSourceDirectory = new System.Windows.Forms.Button();
			this.lblDefaultSourceDirectory = new System.Windows.Forms.Label();
			this.tbDefaultSourceDirectory = new System.Windows.Forms.TextBox();
			this.tpModuleColumns = new System.Windows.Forms.TabPage();
			this.tcModuleColumns = new System.Windows.Forms.TabControl();
			this.tpStandard = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultStandardModuleList = new System.Windows.Forms.Button();
			this.btnModuleStandardMoveDown = new System.Windows.Forms.Button();
			this.btnModuleStandardMoveUp = new System.Windows.Forms.Button();
			this.btnModuleStandardMoveLeft = new System.Windows.Forms.Button();
			this.btnModuleStandardMoveRight = new System.Windows.Forms.Button();
			this.lblModuleDisplayedColumns = new System.Windows.Forms.Label();
			this.lbModuleStandardDisplayedColumns = new System.Windows.Forms.ListBox();
			this.lblModuleAvailableColumns = new System.Windows.Forms.Label();
			this.lbModuleStandardAvailableColumns = new System.Windows.Forms.ListBox();
			this.tpHeuristic = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultHeuristicModuleList = new System.Windows.Forms.Button();
			this.btnModuleHeuristicMoveDown = new System.Windows.Forms.Button();
			this.btnModuleHeuristicMoveUp = new System.Windows.Forms.Button();
			this.btnModuleHeuristicMoveLeft = new System.Windows.Forms.Button();
			this.btnModuleHeuristicMoveRight = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lbModuleHeuristicDisplayedColumns = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lbModuleHeuristicAvailableColumns = new System.Windows.Forms.ListBox();
			this.tpErrorTrend = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultErrorTrendModuleList = new System.Windows.Forms.Button();
			this.btnModuleErrorTrendMoveDown = new System.Windows.Forms.Button();
			this.btnModuleErrorTrendMoveUp = new System.Windows.Forms.Button();
			this.btnModuleErrorTrendMoveLeft = new System.Windows.Forms.Button();
			this.btnModuleErrorTrendMoveRight = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.lbModuleErrorTrendDisplayedColumns = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lbModuleErrorTrendAvailableColumns = new System.Windows.Forms.ListBox();
			this.tpLevelColumns = new System.Windows.Forms.TabPage();
			this.tcLevelColumns = new System.Windows.Forms.TabControl();
			this.tpLevelStandard = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultStandardLevelList = new System.Windows.Forms.Button();
			this.btnLevelStandardMoveDown = new System.Windows.Forms.Button();
			this.btnLevelStandardMoveUp = new System.Windows.Forms.Button();
			this.btnLevelStandardMoveLeft = new System.Windows.Forms.Button();
			this.btnLevelStandardMoveRight = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.lbLevelStandardDisplayedColumns = new System.Windows.Forms.ListBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lbLevelStandardAvailableColumns = new System.Windows.Forms.ListBox();
			this.tpLevelHeuristic = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultHeuristicLevelList = new System.Windows.Forms.Button();
			this.btnLevelHeuristicMoveDown = new System.Windows.Forms.Button();
			this.btnLevelHeuristicMoveUp = new System.Windows.Forms.Button();
			this.btnLevelHeuristicMoveLeft = new System.Windows.Forms.Button();
			this.btnLevelHeuristicMoveRight = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.lbLevelHeuristicDisplayedColumns = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lbLevelHeuristicAvailableColumns = new System.Windows.Forms.ListBox();
			this.tpLevelErrorTrend = new System.Windows.Forms.TabPage();
			this.btnRestoreDefaultErrorTrendLevelList = new System.Windows.Forms.Button();
			this.btnLevelErrorTrendMoveDown = new System.Windows.Forms.Button();
			this.btnLevelErrorTrendMoveUp = new System.Windows.Forms.Button();
			this.btnLevelErrorTrendMoveLeft = new System.Windows.Forms.Button();
			this.btnLevelErrorTrendMoveRight = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.lbLevelErrorTrendDisplayedColumns = new System.Windows.Forms.ListBox();
			this.label10 = new System.Windows.Forms.Label();
			this.lbLevelErrorTrendAvailableColumns = new System.Windows.Forms.ListBox();
			this.cdColorChooser = new System.Windows.Forms.ColorDialog();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSaveChanges = new System.Windows.Forms.Button();
			this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.tcMain.SuspendLayout();
			this.tpGeneral.SuspendLayout();
			this.pnlProjectErrors.SuspendLayout();
			this.pnlThresholdColors.SuspendLayout();
			this.tpFileLocations.SuspendLayout();
			this.tpModuleColumns.SuspendLayout();
			this.tcModuleColumns.SuspendLayout();
			this.tpStandard.SuspendLayout();
			this.tpHeuristic.SuspendLayout();
			this.tpErrorTrend.SuspendLayout();
			this.tpLevelColumns.SuspendLayout();
			this.tcLevelColumns.SuspendLayout();
			this.tpLevelStandard.SuspendLayout();
			this.tpLevelHeuristic.SuspendLayout();
			this.tpLevelErrorTrend.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcMain
			// 
			this.tcMain.Controls.Add(this.tpGeneral);
			this.tcMain.Controls.Add(this.tpFileLocations);
			this.tcMain.Controls.Add(this.tpModuleColumns);
			this.tcMain.Controls.Add(this.tpLevelColumns);
			this.tcMain.Location = new System.Drawing.Point(0, 0);
			this.tcMain.Name = "tcMain";
			this.tcMain.SelectedIndex = 0;
			this.tcMain.Size = new System.Drawing.Size(432, 368);
			this.tcMain.TabIndex = 0;
			// 
			// tpGeneral
			// 
			this.tpGeneral.Controls.Add(this.pnlProjectErrors);
			this.tpGeneral.Controls.Add(this.pnlThresholdColors);
			this.tpGeneral.Location = new System.Drawing.Point(4, 22);
			this.tpGeneral.Name = "tpGeneral";
			this.tpGeneral.Size = new System.Drawing.Size(424, 342);
			this.tpGeneral.TabIndex = 0;
			this.tpGeneral.Text = "General";
			// 
			// pnlProjectErrors
			// 
			this.pnlProjectErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlProjectErrors.Controls.Add(this.cbDisplayProjectErrors);
			this.pnlProjectErrors.Controls.Add(this.lblProjectErrors);
			this.pnlProjectErrors.Location = new System.Drawing.Point(40, 235);
			this.pnlProjectErrors.Name = "pnlProjectErrors";
			this.pnlProjectErrors.Size = new System.Drawing.Size(344, 64);
			this.pnlProjectErrors.TabIndex = 1;
			// 
			// cbDisplayProjectErrors
			// 
			this.cbDisplayProjectErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbDisplayProjectErrors.Location = new System.Drawing.Point(16, 32);
			this.cbDisplayProjectErrors.Name = "cbDisplayProjectErrors";
			this.cbDisplayProjectErrors.Size = new System.Drawing.Size(216, 24);
			this.cbDisplayProjectErrors.TabIndex = 2;
			this.cbDisplayProjectErrors.Text = "Display Project Creation Errors";
			// 
			// lblProjectErrors
			// 
			this.lblProjectErrors.BackColor = System.Drawing.Color.RoyalBlue;
			this.lblProjectErrors.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProjectErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProjectErrors.ForeColor = System.Drawing.Color.Black;
			this.lblProjectErrors.Location = new System.Drawing.Point(0, 0);
			this.lblProjectErrors.Name = "lblProjectErrors";
			this.lblProjectErrors.Size = new System.Drawing.Size(342, 24);
			this.lblProjectErrors.TabIndex = 1;
			this.lblProjectErrors.Text = "Display Project Errors";
			this.lblProjectErrors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pnlThresholdColors
			// 
			this.pnlThresholdColors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlThresholdColors.Controls.Add(this.btnLowRisk);
			this.pnlThresholdColors.Controls.Add(this.btnMediumRisk);
			this.pnlThresholdColors.Controls.Add(this.btnHighRisk);
			this.pnlThresholdColors.Controls.Add(this.lblLowRisk);
			this.pnlThresholdColors.Controls.Add(this.lblMediumRisk);
			this.pnlThresholdColors.Controls.Add(this.lblThresholdColors);
			this.pnlThresholdColors.Controls.Add(this.lblHighRisk);
			this.pnlThresholdColors.Controls.Add(this.btnRestoreDefaultColors);
			this.pnlThresholdColors.Location = new System.Drawing.Point(40, 43);
			this.pnlThresholdColors.Name = "pnlThresholdColors";
			this.pnlThresholdColors.Size = new System.Drawing.Size(344, 184);
			this.pnlThresholdColors.TabIndex = 0;
			// 
			// btnLowRisk
			// 
			this.btnLowRisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLowRisk.Location = new System.Drawing.Point(194, 112);
			this.btnLowRisk.Name = "btnLowRisk";
			this.btnLowRisk.TabIndex = 7;
			this.btnLowRisk.Click += new System.EventHandler(this.btnLowRisk_Click);
			// 
			// btnMediumRisk
			// 
			this.btnMediumRisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMediumRisk.Location = new System.Drawing.Point(194, 72);
			this.btnMediumRisk.Name = "btnMediumRisk";
			this.btnMediumRisk.TabIndex = 6;
			this.btnMediumRisk.Click += new System.EventHandler(this.btnMediumRisk_Click);
			// 
			// btnHighRisk
			// 
			this.btnHighRisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnHighRisk.Location = new System.Drawing.Point(194, 32);
			this.btnHighRisk.Name = "btnHighRisk";
			this.btnHighRisk.TabIndex = 5;
			this.btnHighRisk.Click += new System.EventHandler(this.btnHighRisk_Click);
			// 
			// lblLowRisk
			// 
			this.lblLowRisk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLowRisk.Location = new System.Drawing.Point(105, 112);
			this.lblLowRisk.Name = "lblLowRisk";
			this.lblLowRisk.Size = new System.Drawing.Size(80, 23);
			this.lblLowRisk.TabIndex = 4;
			this.lblLowRisk.Text = "Low Risk:";
			this.lblLowRisk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMediumRisk
			// 
			this.lblMediumRisk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMediumRisk.Location = new System.Drawing.Point(73, 72);
			this.lblMediumRisk.Name = "lblMediumRisk";
			this.lblMediumRisk.Size = new System.Drawing.Size(112, 23);
			this.lblMediumRisk.TabIndex = 2;
			this.lblMediumRisk.Text = "Medium Risk:";
			this.lblMediumRisk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblThresholdColors
			// 
			this.lblThresholdColors.BackColor = System.Drawing.Color.RoyalBlue;
			this.lblThresholdColors.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblThresholdColors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblThresholdColors.ForeColor = System.Drawing.Color.Black;
			this.lblThresholdColors.Location = new System.Drawing.Point(0, 0);
			this.lblThresholdColors.Name = "lblThresholdColors";
			this.lblThresholdColors.Size = new System.Drawing.Size(342, 24);
			this.lblThresholdColors.TabIndex = 0;
			this.lblThresholdColors.Text = "Threshold Colors";
			this.lblThresholdColors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHighRisk
			// 
			this.lblHighRisk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHighRisk.Location = new System.Drawing.Point(97, 32);
			this.lblHighRisk.Name = "lblHighRisk";
			this.lblHighRisk.Size = new System.Drawing.Size(88, 23);
			this.lblHighRisk.TabIndex = 1;
			this.lblHighRisk.Text = "High Risk:";
			this.lblHighRisk.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnRestoreDefaultColors
			// 
			this.btnRestoreDefaultColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultColors.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultColors.Location = new System.Drawing.Point(79, 152);
			this.btnRestoreDefaultColors.Name = "btnRestoreDefaultColors";
			this.btnRestoreDefaultColors.Size = new System.Drawing.Size(184, 23);
			this.btnRestoreDefaultColors.TabIndex = 1;
			this.btnRestoreDefaultColors.Text = "Restore Default Colors";
			this.btnRestoreDefaultColors.Click += new System.EventHandler(this.btnRestoreDefaultColors_Click);
			// 
			// tpFileLocations
			// 
			this.tpFileLocations.Controls.Add(this.btnRestoreFileLocationDefaults);
			this.tpFileLocations.Controls.Add(this.btnDefaultOutputDirectory);
			this.tpFileLocations.Controls.Add(this.lblDefaultOutputDirectory);
			this.tpFileLocations.Controls.Add(this.tbDefaultOutputDirectory);
			this.tpFileLocations.Controls.Add(this.btnDefaultSourceDirectory);
			this.tpFileLocations.Controls.Add(this.lblDefaultSourceDirectory);
			this.tpFileLocations.Controls.Add(this.tbDefaultSourceDirectory);
			this.tpFileLocations.Location = new System.Drawing.Point(4, 22);
			this.tpFileLocations.Name = "tpFileLocations";
			this.tpFileLocations.Size = new System.Drawing.Size(424, 342);
			this.tpFileLocations.TabIndex = 1;
			this.tpFileLocations.Text = "File Locations";
			// 
			// btnRestoreFileLocationDefaults
			// 
			this.btnRestoreFileLocationDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreFileLocationDefaults.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreFileLocationDefaults.Location = new System.Drawing.Point(91, 160);
			this.btnRestoreFileLocationDefaults.Name = "btnRestoreFileLocationDefaults";
			this.btnRestoreFileLocationDefaults.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreFileLocationDefaults.TabIndex = 6;
			this.btnRestoreFileLocationDefaults.Text = "Restore File Location Defaults";
			this.btnRestoreFileLocationDefaults.Click += new System.EventHandler(this.btnRestoreFileLocationDefaults_Click);
			// 
			// btnDefaultOutputDirectory
			// 
			this.btnDefaultOutputDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDefaultOutputDirectory.Location = new System.Drawing.Point(392, 104);
			this.btnDefaultOutputDirectory.Name = "btnDefaultOutputDirectory";
			this.btnDefaultOutputDirectory.Size = new System.Drawing.Size(24, 23);
			this.btnDefaultOutputDirectory.TabIndex = 5;
			this.btnDefaultOutputDirectory.Text = "...";
			this.btnDefaultOutputDirectory.Click += new System.EventHandler(this.btnDefaultOutputDirectory_Click);
			// 
			// lblDefaultOutputDirectory
			// 
			this.lblDefaultOutputDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDefaultOutputDirectory.Location = new System.Drawing.Point(12, 80);
			this.lblDefaultOutputDirectory.Name = "lblDefaultOutputDirectory";
			this.lblDefaultOutputDirectory.Size = new System.Drawing.Size(160, 23);
			this.lblDefaultOutputDirectory.TabIndex = 4;
			this.lblDefaultOutputDirectory.Text = "Default Output Directory:";
			this.lblDefaultOutputDirectory.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tbDefaultOutputDirectory
			// 
			this.tbDefaultOutputDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbDefaultOutputDirectory.Location = new System.Drawing.Point(12, 104);
			this.tbDefaultOutputDirectory.Name = "tbDefaultOutputDirectory";
			this.tbDefaultOutputDirectory.Size = new System.Drawing.Size(372, 23);
			this.tbDefaultOutputDirectory.TabIndex = 3;
			this.tbDefaultOutputDirectory.Text = "";
			// 
			// btnDefaultSourceDirectory
			// 
			this.btnDefaultSourceDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDefaultSourceDirectory.Location = new System.Drawing.Point(392, 32);
			this.btnDefaultSourceDirectory.Name = "btnDefaultSourceDirectory";
			this.btnDefaultSourceDirectory.Size = new System.Drawing.Size(24, 23);
			this.btnDefaultSourceDirectory.TabIndex = 2;
			this.btnDefaultSourceDirectory.Text = "...";
			this.btnDefaultSourceDirectory.Click += new System.EventHandler(this.btnDefaultSourceDirectory_Click);
			// 
			// lblDefaultSourceDirectory
			// 
			this.lblDefaultSourceDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDefaultSourceDirectory.Location = new System.Drawing.Point(12, 8);
			this.lblDefaultSourceDirectory.Name = "lblDefaultSourceDirectory";
			this.lblDefaultSourceDirectory.Size = new System.Drawing.Size(160, 23);
			this.lblDefaultSourceDirectory.TabIndex = 1;
			this.lblDefaultSourceDirectory.Text = "Default Source Directory:";
			this.lblDefaultSourceDirectory.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tbDefaultSourceDirectory
			// 
			this.tbDefaultSourceDirectory.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbDefaultSourceDirectory.Location = new System.Drawing.Point(12, 32);
			this.tbDefaultSourceDirectory.Name = "tbDefaultSourceDirectory";
			this.tbDefaultSourceDirectory.Size = new System.Drawing.Size(372, 23);
			this.tbDefaultSourceDirectory.TabIndex = 0;
			this.tbDefaultSourceDirectory.Text = "";
			// 
			// tpModuleColumns
			// 
			this.tpModuleColumns.Controls.Add(this.tcModuleColumns);
			this.tpModuleColumns.Location = new System.Drawing.Point(4, 22);
			this.tpModuleColumns.Name = "tpModuleColumns";
			this.tpModuleColumns.Size = new System.Drawing.Size(424, 342);
			this.tpModuleColumns.TabIndex = 3;
			this.tpModuleColumns.Text = "Module Columns";
			// 
			// tcModuleColumns
			// 
			this.tcModuleColumns.Controls.Add(this.tpStandard);
			this.tcModuleColumns.Controls.Add(this.tpHeuristic);
			this.tcModuleColumns.Controls.Add(this.tpErrorTrend);
			this.tcModuleColumns.Location = new System.Drawing.Point(8, 11);
			this.tcModuleColumns.Multiline = true;
			this.tcModuleColumns.Name = "tcModuleColumns";
			this.tcModuleColumns.SelectedIndex = 0;
			this.tcModuleColumns.Size = new System.Drawing.Size(408, 320);
			this.tcModuleColumns.TabIndex = 9;
			// 
			// tpStandard
			// 
			this.tpStandard.Controls.Add(this.btnRestoreDefaultStandardModuleList);
			this.tpStandard.Controls.Add(this.btnModuleStandardMoveDown);
			this.tpStandard.Controls.Add(this.btnModuleStandardMoveUp);
			this.tpStandard.Controls.Add(this.btnModuleStandardMoveLeft);
			this.tpStandard.Controls.Add(this.btnModuleStandardMoveRight);
			this.tpStandard.Controls.Add(this.lblModuleDisplayedColumns);
			this.tpStandard.Controls.Add(this.lbModuleStandardDisplayedColumns);
			this.tpStandard.Controls.Add(this.lblModuleAvailableColumns);
			this.tpStandard.Controls.Add(this.lbModuleStandardAvailableColumns);
			this.tpStandard.Location = new System.Drawing.Point(4, 22);
			this.tpStandard.Name = "tpStandard";
			this.tpStandard.Size = new System.Drawing.Size(400, 294);
			this.tpStandard.TabIndex = 0;
			this.tpStandard.Text = "Standard";
			// 
			// btnRestoreDefaultStandardModuleList
			// 
			this.btnRestoreDefaultStandardModuleList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultStandardModuleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultStandardModuleList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultStandardModuleList.Name = "btnRestoreDefaultStandardModuleList";
			this.btnRestoreDefaultStandardModuleList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultStandardModuleList.TabIndex = 17;
			this.btnRestoreDefaultStandardModuleList.Text = "Restore Default Column List";
			this.btnRestoreDefaultStandardModuleList.Click += new System.EventHandler(this.btnRestoreDefaultModuleList_Click);
			// 
			// btnModuleStandardMoveDown
			// 
			this.btnModuleStandardMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnModuleStandardMoveDown.Name = "btnModuleStandardMoveDown";
			this.btnModuleStandardMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnModuleStandardMoveDown.TabIndex = 16;
			this.btnModuleStandardMoveDown.Text = "\\/";
			this.btnModuleStandardMoveDown.Click += new System.EventHandler(this.btnModuleMoveDown_Click);
			// 
			// btnModuleStandardMoveUp
			// 
			this.btnModuleStandardMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnModuleStandardMoveUp.Name = "btnModuleStandardMoveUp";
			this.btnModuleStandardMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnModuleStandardMoveUp.TabIndex = 15;
			this.btnModuleStandardMoveUp.Text = "/\\";
			this.btnModuleStandardMoveUp.Click += new System.EventHandler(this.btnModuleMoveUp_Click);
			// 
			// btnModuleStandardMoveLeft
			// 
			this.btnModuleStandardMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleStandardMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnModuleStandardMoveLeft.Name = "btnModuleStandardMoveLeft";
			this.btnModuleStandardMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnModuleStandardMoveLeft.TabIndex = 14;
			this.btnModuleStandardMoveLeft.Text = "<--";
			this.btnModuleStandardMoveLeft.Click += new System.EventHandler(this.btnModuleMoveLeft_Click);
			// 
			// btnModuleStandardMoveRight
			// 
			this.btnModuleStandardMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleStandardMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnModuleStandardMoveRight.Name = "btnModuleStandardMoveRight";
			this.btnModuleStandardMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnModuleStandardMoveRight.TabIndex = 13;
			this.btnModuleStandardMoveRight.Text = "-->";
			this.btnModuleStandardMoveRight.Click += new System.EventHandler(this.btnModuleMoveRight_Click);
			// 
			// lblModuleDisplayedColumns
			// 
			this.lblModuleDisplayedColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblModuleDisplayedColumns.Location = new System.Drawing.Point(229, 16);
			this.lblModuleDisplayedColumns.Name = "lblModuleDisplayedColumns";
			this.lblModuleDisplayedColumns.Size = new System.Drawing.Size(128, 23);
			this.lblModuleDisplayedColumns.TabIndex = 12;
			this.lblModuleDisplayedColumns.Text = "Displayed Columns:";
			this.lblModuleDisplayedColumns.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleStandardDisplayedColumns
			// 
			this.lbModuleStandardDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbModuleStandardDisplayedColumns.Name = "lbModuleStandardDisplayedColumns";
			this.lbModuleStandardDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleStandardDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleStandardDisplayedColumns.TabIndex = 11;
			// 
			// lblModuleAvailableColumns
			// 
			this.lblModuleAvailableColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblModuleAvailableColumns.Location = new System.Drawing.Point(16, 16);
			this.lblModuleAvailableColumns.Name = "lblModuleAvailableColumns";
			this.lblModuleAvailableColumns.Size = new System.Drawing.Size(128, 23);
			this.lblModuleAvailableColumns.TabIndex = 10;
			this.lblModuleAvailableColumns.Text = "Available Columns:";
			this.lblModuleAvailableColumns.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleStandardAvailableColumns
			// 
			this.lbModuleStandardAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbModuleStandardAvailableColumns.Name = "lbModuleStandardAvailableColumns";
			this.lbModuleStandardAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleStandardAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleStandardAvailableColumns.TabIndex = 9;
			// 
			// tpHeuristic
			// 
			this.tpHeuristic.Controls.Add(this.btnRestoreDefaultHeuristicModuleList);
			this.tpHeuristic.Controls.Add(this.btnModuleHeuristicMoveDown);
			this.tpHeuristic.Controls.Add(this.btnModuleHeuristicMoveUp);
			this.tpHeuristic.Controls.Add(this.btnModuleHeuristicMoveLeft);
			this.tpHeuristic.Controls.Add(this.btnModuleHeuristicMoveRight);
			this.tpHeuristic.Controls.Add(this.label1);
			this.tpHeuristic.Controls.Add(this.lbModuleHeuristicDisplayedColumns);
			this.tpHeuristic.Controls.Add(this.label2);
			this.tpHeuristic.Controls.Add(this.lbModuleHeuristicAvailableColumns);
			this.tpHeuristic.Location = new System.Drawing.Point(4, 22);
			this.tpHeuristic.Name = "tpHeuristic";
			this.tpHeuristic.Size = new System.Drawing.Size(400, 294);
			this.tpHeuristic.TabIndex = 1;
			this.tpHeuristic.Text = "Heuristic";
			// 
			// btnRestoreDefaultHeuristicModuleList
			// 
			this.btnRestoreDefaultHeuristicModuleList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultHeuristicModuleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultHeuristicModuleList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultHeuristicModuleList.Name = "btnRestoreDefaultHeuristicModuleList";
			this.btnRestoreDefaultHeuristicModuleList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultHeuristicModuleList.TabIndex = 26;
			this.btnRestoreDefaultHeuristicModuleList.Text = "Restore Default Column List";
			this.btnRestoreDefaultHeuristicModuleList.Click += new System.EventHandler(this.btnRestoreDefaultModuleList_Click);
			// 
			// btnModuleHeuristicMoveDown
			// 
			this.btnModuleHeuristicMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnModuleHeuristicMoveDown.Name = "btnModuleHeuristicMoveDown";
			this.btnModuleHeuristicMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnModuleHeuristicMoveDown.TabIndex = 25;
			this.btnModuleHeuristicMoveDown.Text = "\\/";
			this.btnModuleHeuristicMoveDown.Click += new System.EventHandler(this.btnModuleMoveDown_Click);
			// 
			// btnModuleHeuristicMoveUp
			// 
			this.btnModuleHeuristicMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnModuleHeuristicMoveUp.Name = "btnModuleHeuristicMoveUp";
			this.btnModuleHeuristicMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnModuleHeuristicMoveUp.TabIndex = 24;
			this.btnModuleHeuristicMoveUp.Text = "/\\";
			this.btnModuleHeuristicMoveUp.Click += new System.EventHandler(this.btnModuleMoveUp_Click);
			// 
			// btnModuleHeuristicMoveLeft
			// 
			this.btnModuleHeuristicMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleHeuristicMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnModuleHeuristicMoveLeft.Name = "btnModuleHeuristicMoveLeft";
			this.btnModuleHeuristicMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnModuleHeuristicMoveLeft.TabIndex = 23;
			this.btnModuleHeuristicMoveLeft.Text = "<--";
			this.btnModuleHeuristicMoveLeft.Click += new System.EventHandler(this.btnModuleMoveLeft_Click);
			// 
			// btnModuleHeuristicMoveRight
			// 
			this.btnModuleHeuristicMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleHeuristicMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnModuleHeuristicMoveRight.Name = "btnModuleHeuristicMoveRight";
			this.btnModuleHeuristicMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnModuleHeuristicMoveRight.TabIndex = 22;
			this.btnModuleHeuristicMoveRight.Text = "-->";
			this.btnModuleHeuristicMoveRight.Click += new System.EventHandler(this.btnModuleMoveRight_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(229, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 23);
			this.label1.TabIndex = 21;
			this.label1.Text = "Displayed Columns:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleHeuristicDisplayedColumns
			// 
			this.lbModuleHeuristicDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbModuleHeuristicDisplayedColumns.Name = "lbModuleHeuristicDisplayedColumns";
			this.lbModuleHeuristicDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleHeuristicDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleHeuristicDisplayedColumns.TabIndex = 20;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 23);
			this.label2.TabIndex = 19;
			this.label2.Text = "Available Columns:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleHeuristicAvailableColumns
			// 
			this.lbModuleHeuristicAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbModuleHeuristicAvailableColumns.Name = "lbModuleHeuristicAvailableColumns";
			this.lbModuleHeuristicAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleHeuristicAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleHeuristicAvailableColumns.TabIndex = 18;
			// 
			// tpErrorTrend
			// 
			this.tpErrorTrend.Controls.Add(this.btnRestoreDefaultErrorTrendModuleList);
			this.tpErrorTrend.Controls.Add(this.btnModuleErrorTrendMoveDown);
			this.tpErrorTrend.Controls.Add(this.btnModuleErrorTrendMoveUp);
			this.tpErrorTrend.Controls.Add(this.btnModuleErrorTrendMoveLeft);
			this.tpErrorTrend.Controls.Add(this.btnModuleErrorTrendMoveRight);
			this.tpErrorTrend.Controls.Add(this.label3);
			this.tpErrorTrend.Controls.Add(this.lbModuleErrorTrendDisplayedColumns);
			this.tpErrorTrend.Controls.Add(this.label4);
			this.tpErrorTrend.Controls.Add(this.lbModuleErrorTrendAvailableColumns);
			this.tpErrorTrend.Location = new System.Drawing.Point(4, 22);
			this.tpErrorTrend.Name = "tpErrorTrend";
			this.tpErrorTrend.Size = new System.Drawing.Size(400, 294);
			this.tpErrorTrend.TabIndex = 2;
			this.tpErrorTrend.Text = "Error Trend";
			// 
			// btnRestoreDefaultErrorTrendModuleList
			// 
			this.btnRestoreDefaultErrorTrendModuleList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultErrorTrendModuleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultErrorTrendModuleList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultErrorTrendModuleList.Name = "btnRestoreDefaultErrorTrendModuleList";
			this.btnRestoreDefaultErrorTrendModuleList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultErrorTrendModuleList.TabIndex = 26;
			this.btnRestoreDefaultErrorTrendModuleList.Text = "Restore Default Column List";
			this.btnRestoreDefaultErrorTrendModuleList.Click += new System.EventHandler(this.btnRestoreDefaultModuleList_Click);
			// 
			// btnModuleErrorTrendMoveDown
			// 
			this.btnModuleErrorTrendMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnModuleErrorTrendMoveDown.Name = "btnModuleErrorTrendMoveDown";
			this.btnModuleErrorTrendMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnModuleErrorTrendMoveDown.TabIndex = 25;
			this.btnModuleErrorTrendMoveDown.Text = "\\/";
			this.btnModuleErrorTrendMoveDown.Click += new System.EventHandler(this.btnModuleMoveDown_Click);
			// 
			// btnModuleErrorTrendMoveUp
			// 
			this.btnModuleErrorTrendMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnModuleErrorTrendMoveUp.Name = "btnModuleErrorTrendMoveUp";
			this.btnModuleErrorTrendMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnModuleErrorTrendMoveUp.TabIndex = 24;
			this.btnModuleErrorTrendMoveUp.Text = "/\\";
			this.btnModuleErrorTrendMoveUp.Click += new System.EventHandler(this.btnModuleMoveUp_Click);
			// 
			// btnModuleErrorTrendMoveLeft
			// 
			this.btnModuleErrorTrendMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleErrorTrendMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnModuleErrorTrendMoveLeft.Name = "btnModuleErrorTrendMoveLeft";
			this.btnModuleErrorTrendMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnModuleErrorTrendMoveLeft.TabIndex = 23;
			this.btnModuleErrorTrendMoveLeft.Text = "<--";
			this.btnModuleErrorTrendMoveLeft.Click += new System.EventHandler(this.btnModuleMoveLeft_Click);
			// 
			// btnModuleErrorTrendMoveRight
			// 
			this.btnModuleErrorTrendMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnModuleErrorTrendMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnModuleErrorTrendMoveRight.Name = "btnModuleErrorTrendMoveRight";
			this.btnModuleErrorTrendMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnModuleErrorTrendMoveRight.TabIndex = 22;
			this.btnModuleErrorTrendMoveRight.Text = "-->";
			this.btnModuleErrorTrendMoveRight.Click += new System.EventHandler(this.btnModuleMoveRight_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(229, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 23);
			this.label3.TabIndex = 21;
			this.label3.Text = "Displayed Columns:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleErrorTrendDisplayedColumns
			// 
			this.lbModuleErrorTrendDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbModuleErrorTrendDisplayedColumns.Name = "lbModuleErrorTrendDisplayedColumns";
			this.lbModuleErrorTrendDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleErrorTrendDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleErrorTrendDisplayedColumns.TabIndex = 20;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(16, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 23);
			this.label4.TabIndex = 19;
			this.label4.Text = "Available Columns:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbModuleErrorTrendAvailableColumns
			// 
			this.lbModuleErrorTrendAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbModuleErrorTrendAvailableColumns.Name = "lbModuleErrorTrendAvailableColumns";
			this.lbModuleErrorTrendAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbModuleErrorTrendAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbModuleErrorTrendAvailableColumns.TabIndex = 18;
			// 
			// tpLevelColumns
			// 
			this.tpLevelColumns.Controls.Add(this.tcLevelColumns);
			this.tpLevelColumns.Location = new System.Drawing.Point(4, 22);
			this.tpLevelColumns.Name = "tpLevelColumns";
			this.tpLevelColumns.Size = new System.Drawing.Size(424, 342);
			this.tpLevelColumns.TabIndex = 2;
			this.tpLevelColumns.Text = "Level Columns";
			// 
			// tcLevelColumns
			// 
			this.tcLevelColumns.Controls.Add(this.tpLevelStandard);
			this.tcLevelColumns.Controls.Add(this.tpLevelHeuristic);
			this.tcLevelColumns.Controls.Add(this.tpLevelErrorTrend);
			this.tcLevelColumns.Location = new System.Drawing.Point(8, 11);
			this.tcLevelColumns.Multiline = true;
			this.tcLevelColumns.Name = "tcLevelColumns";
			this.tcLevelColumns.SelectedIndex = 0;
			this.tcLevelColumns.Size = new System.Drawing.Size(408, 320);
			this.tcLevelColumns.TabIndex = 10;
			// 
			// tpLevelStandard
			// 
			this.tpLevelStandard.Controls.Add(this.btnRestoreDefaultStandardLevelList);
			this.tpLevelStandard.Controls.Add(this.btnLevelStandardMoveDown);
			this.tpLevelStandard.Controls.Add(this.btnLevelStandardMoveUp);
			this.tpLevelStandard.Controls.Add(this.btnLevelStandardMoveLeft);
			this.tpLevelStandard.Controls.Add(this.btnLevelStandardMoveRight);
			this.tpLevelStandard.Controls.Add(this.label5);
			this.tpLevelStandard.Controls.Add(this.lbLevelStandardDisplayedColumns);
			this.tpLevelStandard.Controls.Add(this.label6);
			this.tpLevelStandard.Controls.Add(this.lbLevelStandardAvailableColumns);
			this.tpLevelStandard.Location = new System.Drawing.Point(4, 22);
			this.tpLevelStandard.Name = "tpLevelStandard";
			this.tpLevelStandard.Size = new System.Drawing.Size(400, 294);
			this.tpLevelStandard.TabIndex = 0;
			this.tpLevelStandard.Text = "Standard";
			// 
			// btnRestoreDefaultStandardLevelList
			// 
			this.btnRestoreDefaultStandardLevelList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultStandardLevelList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultStandardLevelList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultStandardLevelList.Name = "btnRestoreDefaultStandardLevelList";
			this.btnRestoreDefaultStandardLevelList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultStandardLevelList.TabIndex = 17;
			this.btnRestoreDefaultStandardLevelList.Text = "Restore Default Column List";
			this.btnRestoreDefaultStandardLevelList.Click += new System.EventHandler(this.btnRestoreDefaultLevelList_Click);
			// 
			// btnLevelStandardMoveDown
			// 
			this.btnLevelStandardMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnLevelStandardMoveDown.Name = "btnLevelStandardMoveDown";
			this.btnLevelStandardMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnLevelStandardMoveDown.TabIndex = 16;
			this.btnLevelStandardMoveDown.Text = "\\/";
			this.btnLevelStandardMoveDown.Click += new System.EventHandler(this.btnLevelMoveDown_Click);
			// 
			// btnLevelStandardMoveUp
			// 
			this.btnLevelStandardMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnLevelStandardMoveUp.Name = "btnLevelStandardMoveUp";
			this.btnLevelStandardMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnLevelStandardMoveUp.TabIndex = 15;
			this.btnLevelStandardMoveUp.Text = "/\\";
			this.btnLevelStandardMoveUp.Click += new System.EventHandler(this.btnLevelMoveUp_Click);
			// 
			// btnLevelStandardMoveLeft
			// 
			this.btnLevelStandardMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelStandardMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnLevelStandardMoveLeft.Name = "btnLevelStandardMoveLeft";
			this.btnLevelStandardMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnLevelStandardMoveLeft.TabIndex = 14;
			this.btnLevelStandardMoveLeft.Text = "<--";
			this.btnLevelStandardMoveLeft.Click += new System.EventHandler(this.btnLevelMoveLeft_Click);
			// 
			// btnLevelStandardMoveRight
			// 
			this.btnLevelStandardMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelStandardMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnLevelStandardMoveRight.Name = "btnLevelStandardMoveRight";
			this.btnLevelStandardMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnLevelStandardMoveRight.TabIndex = 13;
			this.btnLevelStandardMoveRight.Text = "-->";
			this.btnLevelStandardMoveRight.Click += new System.EventHandler(this.btnLevelMoveRight_Click);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(229, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 23);
			this.label5.TabIndex = 12;
			this.label5.Text = "Displayed Columns:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelStandardDisplayedColumns
			// 
			this.lbLevelStandardDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbLevelStandardDisplayedColumns.Name = "lbLevelStandardDisplayedColumns";
			this.lbLevelStandardDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelStandardDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelStandardDisplayedColumns.TabIndex = 11;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(16, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 23);
			this.label6.TabIndex = 10;
			this.label6.Text = "Available Columns:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelStandardAvailableColumns
			// 
			this.lbLevelStandardAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbLevelStandardAvailableColumns.Name = "lbLevelStandardAvailableColumns";
			this.lbLevelStandardAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelStandardAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelStandardAvailableColumns.TabIndex = 9;
			// 
			// tpLevelHeuristic
			// 
			this.tpLevelHeuristic.Controls.Add(this.btnRestoreDefaultHeuristicLevelList);
			this.tpLevelHeuristic.Controls.Add(this.btnLevelHeuristicMoveDown);
			this.tpLevelHeuristic.Controls.Add(this.btnLevelHeuristicMoveUp);
			this.tpLevelHeuristic.Controls.Add(this.btnLevelHeuristicMoveLeft);
			this.tpLevelHeuristic.Controls.Add(this.btnLevelHeuristicMoveRight);
			this.tpLevelHeuristic.Controls.Add(this.label7);
			this.tpLevelHeuristic.Controls.Add(this.lbLevelHeuristicDisplayedColumns);
			this.tpLevelHeuristic.Controls.Add(this.label8);
			this.tpLevelHeuristic.Controls.Add(this.lbLevelHeuristicAvailableColumns);
			this.tpLevelHeuristic.Location = new System.Drawing.Point(4, 22);
			this.tpLevelHeuristic.Name = "tpLevelHeuristic";
			this.tpLevelHeuristic.Size = new System.Drawing.Size(400, 294);
			this.tpLevelHeuristic.TabIndex = 1;
			this.tpLevelHeuristic.Text = "Heuristic";
			this.tpLevelHeuristic.Visible = false;
			// 
			// btnRestoreDefaultHeuristicLevelList
			// 
			this.btnRestoreDefaultHeuristicLevelList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultHeuristicLevelList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultHeuristicLevelList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultHeuristicLevelList.Name = "btnRestoreDefaultHeuristicLevelList";
			this.btnRestoreDefaultHeuristicLevelList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultHeuristicLevelList.TabIndex = 26;
			this.btnRestoreDefaultHeuristicLevelList.Text = "Restore Default Column List";
			this.btnRestoreDefaultHeuristicLevelList.Click += new System.EventHandler(this.btnRestoreDefaultLevelList_Click);
			// 
			// btnLevelHeuristicMoveDown
			// 
			this.btnLevelHeuristicMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnLevelHeuristicMoveDown.Name = "btnLevelHeuristicMoveDown";
			this.btnLevelHeuristicMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnLevelHeuristicMoveDown.TabIndex = 25;
			this.btnLevelHeuristicMoveDown.Text = "\\/";
			this.btnLevelHeuristicMoveDown.Click += new System.EventHandler(this.btnLevelMoveDown_Click);
			// 
			// btnLevelHeuristicMoveUp
			// 
			this.btnLevelHeuristicMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnLevelHeuristicMoveUp.Name = "btnLevelHeuristicMoveUp";
			this.btnLevelHeuristicMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnLevelHeuristicMoveUp.TabIndex = 24;
			this.btnLevelHeuristicMoveUp.Text = "/\\";
			this.btnLevelHeuristicMoveUp.Click += new System.EventHandler(this.btnLevelMoveUp_Click);
			// 
			// btnLevelHeuristicMoveLeft
			// 
			this.btnLevelHeuristicMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelHeuristicMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnLevelHeuristicMoveLeft.Name = "btnLevelHeuristicMoveLeft";
			this.btnLevelHeuristicMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnLevelHeuristicMoveLeft.TabIndex = 23;
			this.btnLevelHeuristicMoveLeft.Text = "<--";
			this.btnLevelHeuristicMoveLeft.Click += new System.EventHandler(this.btnLevelMoveLeft_Click);
			// 
			// btnLevelHeuristicMoveRight
			// 
			this.btnLevelHeuristicMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelHeuristicMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnLevelHeuristicMoveRight.Name = "btnLevelHeuristicMoveRight";
			this.btnLevelHeuristicMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnLevelHeuristicMoveRight.TabIndex = 22;
			this.btnLevelHeuristicMoveRight.Text = "-->";
			this.btnLevelHeuristicMoveRight.Click += new System.EventHandler(this.btnLevelMoveRight_Click);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(229, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "Displayed Columns:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelHeuristicDisplayedColumns
			// 
			this.lbLevelHeuristicDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbLevelHeuristicDisplayedColumns.Name = "lbLevelHeuristicDisplayedColumns";
			this.lbLevelHeuristicDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelHeuristicDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelHeuristicDisplayedColumns.TabIndex = 20;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(16, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 23);
			this.label8.TabIndex = 19;
			this.label8.Text = "Available Columns:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelHeuristicAvailableColumns
			// 
			this.lbLevelHeuristicAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbLevelHeuristicAvailableColumns.Name = "lbLevelHeuristicAvailableColumns";
			this.lbLevelHeuristicAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelHeuristicAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelHeuristicAvailableColumns.TabIndex = 18;
			// 
			// tpLevelErrorTrend
			// 
			this.tpLevelErrorTrend.Controls.Add(this.btnRestoreDefaultErrorTrendLevelList);
			this.tpLevelErrorTrend.Controls.Add(this.btnLevelErrorTrendMoveDown);
			this.tpLevelErrorTrend.Controls.Add(this.btnLevelErrorTrendMoveUp);
			this.tpLevelErrorTrend.Controls.Add(this.btnLevelErrorTrendMoveLeft);
			this.tpLevelErrorTrend.Controls.Add(this.btnLevelErrorTrendMoveRight);
			this.tpLevelErrorTrend.Controls.Add(this.label9);
			this.tpLevelErrorTrend.Controls.Add(this.lbLevelErrorTrendDisplayedColumns);
			this.tpLevelErrorTrend.Controls.Add(this.label10);
			this.tpLevelErrorTrend.Controls.Add(this.lbLevelErrorTrendAvailableColumns);
			this.tpLevelErrorTrend.Location = new System.Drawing.Point(4, 22);
			this.tpLevelErrorTrend.Name = "tpLevelErrorTrend";
			this.tpLevelErrorTrend.Size = new System.Drawing.Size(400, 294);
			this.tpLevelErrorTrend.TabIndex = 2;
			this.tpLevelErrorTrend.Text = "Error Trend";
			this.tpLevelErrorTrend.Visible = false;
			// 
			// btnRestoreDefaultErrorTrendLevelList
			// 
			this.btnRestoreDefaultErrorTrendLevelList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRestoreDefaultErrorTrendLevelList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRestoreDefaultErrorTrendLevelList.Location = new System.Drawing.Point(80, 240);
			this.btnRestoreDefaultErrorTrendLevelList.Name = "btnRestoreDefaultErrorTrendLevelList";
			this.btnRestoreDefaultErrorTrendLevelList.Size = new System.Drawing.Size(243, 23);
			this.btnRestoreDefaultErrorTrendLevelList.TabIndex = 26;
			this.btnRestoreDefaultErrorTrendLevelList.Text = "Restore Default Column List";
			this.btnRestoreDefaultErrorTrendLevelList.Click += new System.EventHandler(this.btnRestoreDefaultLevelList_Click);
			// 
			// btnLevelErrorTrendMoveDown
			// 
			this.btnLevelErrorTrendMoveDown.Location = new System.Drawing.Point(360, 176);
			this.btnLevelErrorTrendMoveDown.Name = "btnLevelErrorTrendMoveDown";
			this.btnLevelErrorTrendMoveDown.Size = new System.Drawing.Size(24, 23);
			this.btnLevelErrorTrendMoveDown.TabIndex = 25;
			this.btnLevelErrorTrendMoveDown.Text = "\\/";
			this.btnLevelErrorTrendMoveDown.Click += new System.EventHandler(this.btnLevelMoveDown_Click);
			// 
			// btnLevelErrorTrendMoveUp
			// 
			this.btnLevelErrorTrendMoveUp.Location = new System.Drawing.Point(360, 40);
			this.btnLevelErrorTrendMoveUp.Name = "btnLevelErrorTrendMoveUp";
			this.btnLevelErrorTrendMoveUp.Size = new System.Drawing.Size(24, 23);
			this.btnLevelErrorTrendMoveUp.TabIndex = 24;
			this.btnLevelErrorTrendMoveUp.Text = "/\\";
			this.btnLevelErrorTrendMoveUp.Click += new System.EventHandler(this.btnLevelMoveUp_Click);
			// 
			// btnLevelErrorTrendMoveLeft
			// 
			this.btnLevelErrorTrendMoveLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelErrorTrendMoveLeft.Location = new System.Drawing.Point(152, 144);
			this.btnLevelErrorTrendMoveLeft.Name = "btnLevelErrorTrendMoveLeft";
			this.btnLevelErrorTrendMoveLeft.Size = new System.Drawing.Size(64, 23);
			this.btnLevelErrorTrendMoveLeft.TabIndex = 23;
			this.btnLevelErrorTrendMoveLeft.Text = "<--";
			this.btnLevelErrorTrendMoveLeft.Click += new System.EventHandler(this.btnLevelMoveLeft_Click);
			// 
			// btnLevelErrorTrendMoveRight
			// 
			this.btnLevelErrorTrendMoveRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnLevelErrorTrendMoveRight.Location = new System.Drawing.Point(152, 64);
			this.btnLevelErrorTrendMoveRight.Name = "btnLevelErrorTrendMoveRight";
			this.btnLevelErrorTrendMoveRight.Size = new System.Drawing.Size(64, 23);
			this.btnLevelErrorTrendMoveRight.TabIndex = 22;
			this.btnLevelErrorTrendMoveRight.Text = "-->";
			this.btnLevelErrorTrendMoveRight.Click += new System.EventHandler(this.btnLevelMoveRight_Click);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(229, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 23);
			this.label9.TabIndex = 21;
			this.label9.Text = "Displayed Columns:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelErrorTrendDisplayedColumns
			// 
			this.lbLevelErrorTrendDisplayedColumns.Location = new System.Drawing.Point(232, 40);
			this.lbLevelErrorTrendDisplayedColumns.Name = "lbLevelErrorTrendDisplayedColumns";
			this.lbLevelErrorTrendDisplayedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelErrorTrendDisplayedColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelErrorTrendDisplayedColumns.TabIndex = 20;
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(16, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 23);
			this.label10.TabIndex = 19;
			this.label10.Text = "Available Columns:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lbLevelErrorTrendAvailableColumns
			// 
			this.lbLevelErrorTrendAvailableColumns.Location = new System.Drawing.Point(16, 40);
			this.lbLevelErrorTrendAvailableColumns.Name = "lbLevelErrorTrendAvailableColumns";
			this.lbLevelErrorTrendAvailableColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbLevelErrorTrendAvailableColumns.Size = new System.Drawing.Size(128, 160);
			this.lbLevelErrorTrendAvailableColumns.TabIndex = 18;
			// 
			// cdColorChooser
			// 
			this.cdColorChooser.AnyColor = true;
			this.cdColorChooser.SolidColorOnly = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSaveChanges);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 368);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(434, 40);
			this.panel2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(9, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			// 
			// btnSaveChanges
			// 
			this.btnSaveChanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSaveChanges.Location = new System.Drawing.Point(328, 9);
			this.btnSaveChanges.Name = "btnSaveChanges";
			this.btnSaveChanges.Size = new System.Drawing.Size(89, 23);
			this.btnSaveChanges.TabIndex = 0;
			this.btnSaveChanges.Text = "Save Changes";
			this.btnSaveChanges.Click += new System.EventHandler(this.btnSaveChanges_Click);
			// 
			// ProgConfigPro
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 408);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.tcMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ProgConfigPro";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configuration";
			this.tcMain.ResumeLayout(false);
			this.tpGeneral.ResumeLayout(false);
			this.pnlProjectErrors.ResumeLayout(false);
			this.pnlThresholdColors.ResumeLayout(false);
			this.tpFileLocations.ResumeLayout(false);
			this.tpModuleColumns.ResumeLayout(false);
			this.tcModuleColumns.ResumeLayout(false);
			this.tpStandard.ResumeLayout(false);
			this.tpHeuristic.ResumeLayout(false);
			this.tpErrorTrend.ResumeLayout(false);
			this.tpLevelColumns.ResumeLayout(false);
			this.tcLevelColumns.ResumeLayout(false);
			this.tpLevelStandard.ResumeLayout(false);
			this.tpLevelHeuristic.ResumeLayout(false);
			this.tpLevelErrorTrend.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The dialog opens at the current color, and cancelling it leaves the button unchanged; a
		/// chosen color reaches the configuration only on save.
		/// </summary>
		private void btnHighRisk_Click(object sender, System.EventArgs e)
		{
			this.cdColorChooser.Color = this.btnHighRisk.BackColor;
			if(this.cdColorChooser.ShowDialog() == DialogResult.OK)
			{
				this.btnHighRisk.BackColor = this.cdColorChooser.Color;
			}
		}

		private void btnMediumRisk_Click(object sender, System.EventArgs e)
		{
			this.cdColorChooser.Color = this.btnMediumRisk.BackColor;
			if(this.cdColorChooser.ShowDialog() == DialogResult.OK)
			{
				this.btnMediumRisk.BackColor = this.cdColorChooser.Color;
			}
		}

		private void btnLowRisk_Click(object sender, System.EventArgs e)
		{
			this.cdColorChooser.Color = this.btnLowRisk.BackColor;
			if(this.cdColorChooser.ShowDialog() == DialogResult.OK)
			{
				this.btnLowRisk.BackColor = this.cdColorChooser.Color;
			}
		}

		/// <summary>
		/// Resets only the three button colors. The configuration keeps its colors until save, so
		/// Cancel also discards this reset.
		/// </summary>
		private void btnRestoreDefaultColors_Click(object sender, System.EventArgs e)
		{
			btnHighRisk.BackColor = DefaultConfiguration.HighColor;
			btnMediumRisk.BackColor = DefaultConfiguration.MediumColor;
			btnLowRisk.BackColor = DefaultConfiguration.LowColor;
		}

		/// <summary>
		/// Opening the browser at the typed path lets the user adjust it; whatever ends up in the
		/// box is checked only by the save handler.
		/// </summary>
		private void btnDefaultSourceDirectory_Click(object sender, System.EventArgs e)
		{
			dlgFolderBrowser.SelectedPath = this.tbDefaultSourceDirectory.Text;

			if(dlgFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				tbDefaultSourceDirectory.Text = dlgFolderBrowser.SelectedPath;
			}
		}

		private void btnDefaultOutputDirectory_Click(object sender, System.EventArgs e)
		{
			dlgFolderBrowser.SelectedPath = this.tbDefaultOutputDirectory.Text;

			if(dlgFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				tbDefaultOutputDirectory.Text = dlgFolderBrowser.SelectedPath;
			}
		}

		/// <summary>
		/// Restores the text boxes only; the save handler validates the default paths like any
		/// typed path, so they must exist on this machine.
		/// </summary>
		private void btnRestoreFileLocationDefaults_Click(object sender, System.EventArgs e)
		{
			tbDefaultOutputDirectory.Text = DefaultConfiguration.OutputDirectory;
			tbDefaultSourceDirectory.Text = DefaultConfiguration.SourceDirectory;
		}

		/// <summary>
		/// Moves the selected displayed columns back to the available list. If the module-name
		/// column is anywhere in the selection, a warning is shown and none of the selected items
		/// move, not even the others, so this button cannot remove that column.
		/// </summary>
		private void btnModuleMoveLeft_Click(object sender, System.EventArgs e)
		{
			//keep track as we go
			bool go = true;

			ListBox from = null;
			ListBox to = null;

			// Each module tab's buttons share one handler, and the sender picks the list pair. Any
			// sender that does not match is treated as the Error Trend tab. This is how
			// btnModuleErrorTrendMoveUp and btnModuleErrorTrendMoveDown reach the Error Trend lists
			// in the up and down handlers.
			if(sender.Equals(this.btnModuleStandardMoveLeft))
			{//Module Standard
				from = this.lbModuleStandardDisplayedColumns;
				to = this.lbModuleStandardAvailableColumns;
			}
			else if(sender.Equals(this.btnModuleHeuristicMoveLeft))
			{//Module Heuristic
				from = this.lbModuleHeuristicDisplayedColumns;
				to = this.lbModuleHeuristicAvailableColumns;
			}
			else
			{//Module Error Trend
				from = this.lbModuleErrorTrendDisplayedColumns;
				to = this.lbModuleErrorTrendAvailableColumns;
			}

			//we can't remove the module column, make sure it isn't in the selection
			foreach (string s in from.SelectedItems)
			{
				if(s.Equals(MetricConstants.ModuleName))
				{
					MessageBox.Show(MetricConstants.ModuleName + " cannot be removed from the Displayed Columns List.", MetricConstants.ModuleName + " cannot be removed.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					go = false;
				}
			}
			if(go)
				MoveFromTo(from, to);
		}

		/// <summary>
		/// Adding has no restriction. Moved names are appended after the existing displayed columns
		/// in selection order, e.g. Displayed A,B plus selected X becomes A,B,X, and can then be
		/// repositioned with the up and down buttons.
		/// </summary>
		private void btnModuleMoveRight_Click(object sender, System.EventArgs e)
		{
			ListBox from = null;
			ListBox to = null;

			if(sender.Equals(this.btnModuleStandardMoveRight))
			{//Module Standard
				from = this.lbModuleStandardAvailableColumns;
				to = this.lbModuleStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnModuleHeuristicMoveRight))
			{//Module Heuristic
				from = this.lbModuleHeuristicAvailableColumns;
				to = this.lbModuleHeuristicDisplayedColumns;
			}
			else
			{//Module Error Trend
				from = this.lbModuleErrorTrendAvailableColumns;
				to = this.lbModuleErrorTrendDisplayedColumns;
			}

			MoveFromTo(from, to);
		}

		/// <summary>
		/// Up and down reorder only the displayed list, because the displayed order is what gets
		/// saved and the available list's order is never stored.
		/// </summary>
		private void btnModuleMoveUp_Click(object sender, System.EventArgs e)
		{
			ListBox lb = null;

			if(sender.Equals(this.btnModuleStandardMoveUp))
			{//Module Standard
				lb = this.lbModuleStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnModuleHeuristicMoveUp))
			{//Module Heuristic
				lb = this.lbModuleHeuristicDisplayedColumns;
			}
			else
			{//Module Error Trend
				lb = this.lbModuleErrorTrendDisplayedColumns;
			}

			MoveUp(lb);
		}

		private void btnModuleMoveDown_Click(object sender, System.EventArgs e)
		{
			ListBox lb = null;

			if(sender.Equals(this.btnModuleStandardMoveDown))
			{//Module Standard
				lb = this.lbModuleStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnModuleHeuristicMoveDown))
			{//Module Heuristic
				lb = this.lbModuleHeuristicDisplayedColumns;
			}
			else
			{//Module Error Trend
				lb = this.lbModuleErrorTrendDisplayedColumns;
			}

			MoveDown(lb);
		}

		/// <summary>
		/// Restoring puts every default column of the page on display in default order and leaves
		/// the available list empty; displayed names that are not in the defaults are dropped.
		/// </summary>
		private void btnRestoreDefaultModuleList_Click(object sender, System.EventArgs e)
		{
			ListBox lbAvailable = null;
			ListBox lbDisplayed = null;
			string[] colsToLoad = null;

			if(sender.Equals(this.btnRestoreDefaultStandardModuleList))
			{//Module Standard
				lbAvailable = this.lbModuleStandardAvailableColumns;
				lbDisplayed = this.lbModuleStandardDisplayedColumns;
				colsToLoad = DefaultConfiguration.ModuleColumnsProStandard;
			}
			else if(sender.Equals(this.btnRestoreDefaultHeuristicModuleList))
			{//Module Heuristic
				lbAvailable = this.lbModuleHeuristicAvailableColumns;
				lbDisplayed = this.lbModuleHeuristicDisplayedColumns;
				colsToLoad = DefaultConfiguration.ModuleColumnsProHeuristic;
			}
			else
			{//Module Error Trend
				lbAvailable = this.lbModuleErrorTrendAvailableColumns;
				lbDisplayed = this.lbModuleErrorTrendDisplayedColumns;
				colsToLoad = DefaultConfiguration.ModuleColumnsProErrorTrend;
			}		

			// Both lists are cleared before refilling, otherwise defaults that were already
			// displayed would appear twice.
			lbAvailable.Items.Clear();
			lbDisplayed.Items.Clear();

			foreach(string name in colsToLoad)
			{
				lbDisplayed.Items.Add(name);
			}

		}

		private void btnLevelMoveRight_Click(object sender, System.EventArgs e)
		{
			ListBox from = null;
			ListBox to = null;

			if(sender.Equals(this.btnLevelStandardMoveRight))
			{//Level Standard
				from = this.lbLevelStandardAvailableColumns;
				to = this.lbLevelStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnLevelHeuristicMoveRight))
			{//Level Heuristic
				from = this.lbLevelHeuristicAvailableColumns;
				to = this.lbLevelHeuristicDisplayedColumns;
			}
			else
			{//Level Error Trend
				from = this.lbLevelErrorTrendAvailableColumns;
				to = this.lbLevelErrorTrendDisplayedColumns;
			}

			MoveFromTo(from, to);
		}

		/// <summary>
		/// Mirrors the module version: a selection that includes the level-name column moves
		/// nothing and shows a warning instead.
		/// </summary>
		private void btnLevelMoveLeft_Click(object sender, System.EventArgs e)
		{
			//keep track as we go
			bool go = true;

			ListBox from = null;
			ListBox to = null;

			//find which list we need
			if(sender.Equals(this.btnLevelStandardMoveLeft))
			{//Level Standard
				from = this.lbLevelStandardDisplayedColumns;
				to = this.lbLevelStandardAvailableColumns;
			}
			else if(sender.Equals(this.btnLevelHeuristicMoveLeft))
			{//Level Heuristic
				from = this.lbLevelHeuristicDisplayedColumns;
				to = this.lbLevelHeuristicAvailableColumns;
			}
			else
			{//Level Error Trend
				from = this.lbLevelErrorTrendDisplayedColumns;
				to = this.lbLevelErrorTrendAvailableColumns;
			}

			//we can't remove the level column, make sure it isn't in the selection
			foreach (string s in from.SelectedItems)
			{
				if(s.Equals(MetricConstants.LevelName))
				{
					MessageBox.Show(MetricConstants.LevelName + " cannot be removed from the Displayed Columns List.", MetricConstants.LevelName + " cannot be removed.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					go = false;
				}
			}
			
			//make sure we didn't find the level column
			if(go)
				MoveFromTo(from, to);
		}

		private void btnLevelMoveUp_Click(object sender, System.EventArgs e)
		{
			ListBox lb = null;

			if(sender.Equals(this.btnLevelStandardMoveUp))
			{//Level Standard
				lb = this.lbLevelStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnLevelHeuristicMoveUp))
			{//Level Heuristic
				lb = this.lbLevelHeuristicDisplayedColumns;
			}
			else
			{//Level Error Trend
				lb = this.lbLevelErrorTrendDisplayedColumns;
			}

			MoveUp(lb);
		}

		private void btnLevelMoveDown_Click(object sender, System.EventArgs e)
		{
			ListBox lb = null;

			if(sender.Equals(this.btnLevelStandardMoveDown))
			{//Level Standard
				lb = this.lbLevelStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnLevelHeuristicMoveDown))
			{//Level Heuristic
				lb = this.lbLevelHeuristicDisplayedColumns;
			}
			else
			{//Level Error Trend
				lb = this.lbLevelErrorTrendDisplayedColumns;
			}

			MoveDown(lb);
		}

		/// <summary>
		/// Unlike the module restore, every level page is reset to the same LevelColumnsPro list.
		/// </summary>
		private void btnRestoreDefaultLevelList_Click(object sender, System.EventArgs e)
		{
			ListBox lbAvailable = null;
			ListBox lbDisplayed = null;

			if(sender.Equals(this.btnRestoreDefaultStandardLevelList))
			{//Level Standard
				lbAvailable = this.lbLevelStandardAvailableColumns;
				lbDisplayed = this.lbLevelStandardDisplayedColumns;
			}
			else if(sender.Equals(this.btnRestoreDefaultHeuristicLevelList))
			{//Level Heuristic
				lbAvailable = this.lbLevelHeuristicAvailableColumns;
				lbDisplayed = this.lbLevelHeuristicDisplayedColumns;
			}
			else
			{//Level Error Trend
				lbAvailable = this.lbLevelErrorTrendAvailableColumns;
				lbDisplayed = this.lbLevelErrorTrendDisplayedColumns;
			}		

			lbAvailable.Items.Clear();
			lbDisplayed.Items.Clear();

			foreach(string name in DefaultConfiguration.LevelColumnsPro)
			{
				lbDisplayed.Items.Add(name);
			}
		}

		/// <summary>
		/// Both directories must be non-empty and exist at click time. On failure the handler
		/// returns before touching the configuration, so no partial save happens and the form stays
		/// open for correction.
		/// </summary>
		private void btnSaveChanges_Click(object sender, System.EventArgs e)
		{
			//check source
			if(tbDefaultSourceDirectory.Text.Length == 0 || 
				! Directory.Exists(tbDefaultSourceDirectory.Text))
			{
				// An empty string is rejected first. Directory.Exists is false, where a
				// DirectoryInfo would throw, for a path that is blank or holds characters
				// illegal in paths.
				MessageBox.Show("You must enter a valid source directory", "Invalid Source Directory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//check dest
			if(tbDefaultOutputDirectory.Text.Length == 0 || 
				! Directory.Exists(tbDefaultOutputDirectory.Text))
			{
				MessageBox.Show("You must enter a valid destination directory", "Destination Directory Invalid", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			//Colors
			this.Config.HighColor = this.btnHighRisk.BackColor;
			this.Config.MediumColor = this.btnMediumRisk.BackColor;
			this.Config.LowColor = this.btnLowRisk.BackColor;

			//File Locations
			this.Config.SourceDirectory = this.tbDefaultSourceDirectory.Text;
			this.Config.OutputDirectory = this.tbDefaultOutputDirectory.Text;

			//Module & Level Columns

			//Module Standard
			this.Config.StandardModuleList.Clear();
			// Each configuration list is cleared and refilled in place from the displayed items in
			// on-screen order, so the list objects stay the same and anyone holding them sees the
			// new contents.
			foreach(string s in this.lbModuleStandardDisplayedColumns.Items)
			{
				this.Config.StandardModuleList.Add(s);
			}

			//Module Heuristic
			this.Config.HeuristicModuleList.Clear();
			foreach(string s in this.lbModuleHeuristicDisplayedColumns.Items)
			{
				this.Config.HeuristicModuleList.Add(s);
			}

			//Module ErrorTrend
			this.Config.ErrorTrendModuleList.Clear();
			foreach(string s in this.lbModuleErrorTrendDisplayedColumns.Items)
			{
				this.Config.ErrorTrendModuleList.Add(s);
			}

			//Level Standard
			this.Config.StandardLevelList.Clear();
			foreach(string s in this.lbLevelStandardDisplayedColumns.Items)
			{
				this.Config.StandardLevelList.Add(s);
			}

			//Level Heuristic
			this.Config.HeuristicLevelList.Clear();
			foreach(string s in this.lbLevelHeuristicDisplayedColumns.Items)
			{
				this.Config.HeuristicLevelList.Add(s);
			}

			//Level ErrorTrend
			this.Config.ErrorTrendLevelList.Clear();
			foreach(string s in this.lbLevelErrorTrendDisplayedColumns.Items)
			{
				this.Config.ErrorTrendLevelList.Add(s);
			}

			//Display Project Errors
			if(this.cbDisplayProjectErrors.Checked)
			{
				this.Config.DisplayProjectErrors = true; 
			}
			else
			{
				this.Config.DisplayProjectErrors = false; 
			}

			// Setting DialogResult closes a form shown with ShowDialog and reports OK to the
			// caller; the Cancel button returns Cancel without writing anything.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Swaps two items by position and leaves selection handling to the callers.
		/// </summary>
		private void SwapOptions(ListBox lb, int x, int y)
		{
			object tempObject = lb.Items[x];
			lb.Items[x] = lb.Items[y];
			lb.Items[y] = tempObject;
		}

		/// <summary>
		/// Walks from the bottom up, moving each selected item above the nearest unselected item
		/// over it. Trace: A,B,C,D with C,D selected. At i=3 D swaps with B, giving A,D,C,B. At i=2
		/// C swaps with D, giving A,C,D,B. The block moves up one with its order kept. A selected
		/// item with nothing unselected above it stays put and stays selected.
		/// </summary>
		private void MoveUp(ListBox lb)
		{
			ArrayList restoreList = new ArrayList();
			for(int i = lb.Items.Count - 1; i >= 0; i--)
			{
				if(lb.SelectedIndices.Contains(i))
				{
					for(int x = i - 1; x >= 0; x--)
					{
						if(! lb.SelectedIndices.Contains(x))
						{
							// The target is the nearest unselected item above, not always the
							// neighbour; later passes over the block restore its internal order.
							SwapOptions(lb, x, i);
							lb.SetSelected(x, false);
							lb.SetSelected(i, false);
							// After the swap, index x holds the moved item. It is remembered here
							// so its selection can be set again once all swaps are done, since
							// both positions were just deselected.
							restoreList.Add(lb.Items[x]);
							// Setting x to -1 ends the inner search after the first swap, so each
							// selected item moves at most once per click.
							x = -1;
						}
					}
				}
			}
			RestoreSelected(lb, restoreList);
		}

		/// <summary>
		/// Mirror of MoveUp, walking from the top down. Trace: A,B,C,D with A,B selected. At i=0 A
		/// swaps with C, giving C,B,A,D. At i=1 B swaps with A, giving C,A,B,D. The block moves
		/// down one. A selected item with nothing unselected below it stays put.
		/// </summary>
		private void MoveDown(ListBox lb)
		{
			ArrayList restoreList = new ArrayList();
			for(int i = 0; i < lb.Items.Count; i++)
			{
				if(lb.SelectedIndices.Contains(i))
				{
					for(int x = i + 1; x < lb.Items.Count; x++)
					{
						if(! lb.SelectedIndices.Contains(x))
						{
							SwapOptions(lb, x, i);
							lb.SetSelected(x, false);
							lb.SetSelected(i, false);
							restoreList.Add(lb.Items[x]);
							// Setting x to the item count ends the inner search after the first
							// swap.
							x = lb.Items.Count;
						}
					}
				}
			}
			RestoreSelected(lb, restoreList);
		}

		/// <summary>
		/// Reselects each remembered item wherever the swaps left it. The test uses == on object,
		/// which compares references, so every position holding that same object is selected.
		/// </summary>
		private void RestoreSelected(ListBox lb, ArrayList list)
		{
			//newly selectedItems
			for(int i = 0; i <= list.Count - 1; i++)
			{
				for(int x = 0; x <= lb.Items.Count - 1; x++)
				{
					if(list[i] == lb.Items[x])
					{
						lb.SetSelected(x, true);
					}
				}
			}
		}

		/// <summary>
		/// The selection is copied first because removing items from the source changes its
		/// SelectedItems while it would still be enumerated. Remove deletes the first item equal to
		/// each moved object, and the item is appended to the target's end. An empty selection
		/// moves nothing.
		/// </summary>
		private void MoveFromTo(ListBox from, ListBox to)
		{
			//save the seleciton
			ArrayList temp = new ArrayList();
			foreach (object o in from.SelectedItems)
			{
				temp.Add(o);
			}
			
			//loop the orignal selection
			foreach(object o in temp)
			{
				//move from - > to
				from.Items.Remove(o);
				to.Items.Add(o);
			}
		}
	}
}
