/*
 * A modal dialog that collects a new project's name and source folder, with the folder prefilled
 * from the caller's default, and for the Pro line a one- or two-year development cycle. The browse
 * button opens a folder picker seeded with the current text. OK does not close the dialog by
 * itself: its click handler checks the name and the folder and sets DialogResult only when both
 * pass. After that the caller reads ProjectName, Source and DevNum.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PredBase.Classes;
using PredInterface.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Asks for the name and the source folder of a new project and, for the Pro line, its
	/// development cycle.
	/// </summary>
	public class NewProjectWizard : System.Windows.Forms.Form
	{
		#region Constructors

		public NewProjectWizard(string DefaultSourceDirectory, ProductLine.Products Line)
		{
			InitializeComponent();
			this.tbSource.Text = DefaultSourceDirectory;
			// The Lite line does not ask for the cycle; it stays one year.
			this.gbDevelopmentCycle.Visible = Line.Equals(ProductLine.Products.Pro);
		}

		#endregion

		#region Public Properties

		public string ProjectName
		{
			get { return this.tbProjectName.Text; }
		}

		public string Source
		{
			get { return this.tbSource.Text; }
		}

		/// <summary>
		/// The chosen ErrorTrendThreshold.DevelopmentCycles as an int.
		/// </summary>
		public int DevNum
		{
			get
			{
				// When the cycle group is hidden, the one-year button keeps the check set in the
				// designer, so DevNum yields OneYear unless a Pro user picks two years.
				if (this.rbTwoYear.Checked)
				{
					return (int) ErrorTrendThreshold.DevelopmentCycles.TwoYear;
				}
				return (int) ErrorTrendThreshold.DevelopmentCycles.OneYear;
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.lblProjectName = new System.Windows.Forms.Label();
			this.tbProjectName = new System.Windows.Forms.TextBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.tbSource = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.gbDevelopmentCycle = new System.Windows.Forms.GroupBox();
			this.rbOneYear = new System.Windows.Forms.RadioButton();
			this.rbTwoYear = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.gbDevelopmentCycle.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblProjectName
			// 
			this.lblProjectName.Location = new System.Drawing.Point(12, 12);
			this.lblProjectName.Name = "lblProjectName";
			this.lblProjectName.Size = new System.Drawing.Size(200, 16);
			this.lblProjectName.TabIndex = 0;
			this.lblProjectName.Text = "Project Name:";
			// 
			// tbProjectName
			// 
			this.tbProjectName.Location = new System.Drawing.Point(12, 30);
			this.tbProjectName.Name = "tbProjectName";
			this.tbProjectName.Size = new System.Drawing.Size(372, 20);
			this.tbProjectName.TabIndex = 1;
			this.tbProjectName.Text = "";
			// 
			// lblSource
			// 
			this.lblSource.Location = new System.Drawing.Point(12, 60);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(200, 16);
			this.lblSource.TabIndex = 2;
			this.lblSource.Text = "Source Directory:";
			// 
			// tbSource
			// 
			this.tbSource.Location = new System.Drawing.Point(12, 78);
			this.tbSource.Name = "tbSource";
			this.tbSource.Size = new System.Drawing.Size(340, 20);
			this.tbSource.TabIndex = 3;
			this.tbSource.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(360, 77);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(24, 22);
			this.btnBrowse.TabIndex = 4;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// gbDevelopmentCycle
			// 
			this.gbDevelopmentCycle.Controls.Add(this.rbOneYear);
			this.gbDevelopmentCycle.Controls.Add(this.rbTwoYear);
			this.gbDevelopmentCycle.Location = new System.Drawing.Point(12, 108);
			this.gbDevelopmentCycle.Name = "gbDevelopmentCycle";
			this.gbDevelopmentCycle.Size = new System.Drawing.Size(372, 48);
			this.gbDevelopmentCycle.TabIndex = 5;
			this.gbDevelopmentCycle.TabStop = false;
			this.gbDevelopmentCycle.Text = "Development Cycle";
			// 
			// rbOneYear
			// 
			this.rbOneYear.Checked = true;
			this.rbOneYear.Location = new System.Drawing.Point(12, 20);
			this.rbOneYear.Name = "rbOneYear";
			this.rbOneYear.Size = new System.Drawing.Size(120, 20);
			this.rbOneYear.TabIndex = 0;
			this.rbOneYear.Text = "One Year";
			// 
			// rbTwoYear
			// 
			this.rbTwoYear.Location = new System.Drawing.Point(150, 20);
			this.rbTwoYear.Name = "rbTwoYear";
			this.rbTwoYear.Size = new System.Drawing.Size(120, 20);
			this.rbTwoYear.TabIndex = 1;
			this.rbTwoYear.Text = "Two Years";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 166);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 166);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// NewProjectWizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(396, 200);
			this.Controls.Add(this.lblProjectName);
			this.Controls.Add(this.tbProjectName);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.tbSource);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.gbDevelopmentCycle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewProjectWizard";
			this.ShowInTaskbar = false;
			this.Text = "New Project";
			this.gbDevelopmentCycle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Seeding the picker with the typed path opens it there; a cancelled pick leaves the
			// text as it was.
			this.dlgFolderBrowser.SelectedPath = this.tbSource.Text;
			if (this.dlgFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				this.tbSource.Text = this.dlgFolderBrowser.SelectedPath;
			}
		}

		/// <summary>
		/// Closes with OK only for a named project whose source folder exists.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Trim makes a name of only spaces count as empty, but ProjectName still returns the
			// untrimmed text.
			if (this.tbProjectName.Text.Trim().Length == 0)
			{
				MessageBox.Show("You must enter a project name", "Invalid Project Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The length test runs first, so an empty path never reaches DirectoryInfo, which
			// throws for an empty string.
			if (this.tbSource.Text.Length == 0 || ! new DirectoryInfo(this.tbSource.Text).Exists)
			{
				MessageBox.Show("You must enter a valid source directory", "Invalid Source Directory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region Private Fields

		private System.Windows.Forms.Label lblProjectName;
		private System.Windows.Forms.TextBox tbProjectName;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.TextBox tbSource;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.GroupBox gbDevelopmentCycle;
		private System.Windows.Forms.RadioButton rbOneYear;
		private System.Windows.Forms.RadioButton rbTwoYear;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
