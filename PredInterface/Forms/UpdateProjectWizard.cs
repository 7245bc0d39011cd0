/*
 * A dialog that asks for the folder a project is re-scanned from: the caller supplies a starting
 * path, the user types or browses for another, and OK closes the form only once the text names an
 * existing directory, which the caller then reads from Source.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PredInterface.Forms
{
	/// <summary>
	/// Asks for the source folder that an open project is re-scanned from.
	/// </summary>
	public class UpdateProjectWizard : System.Windows.Forms.Form
	{
		#region Constructors

		public UpdateProjectWizard(string DefaultSourceDirectory)
		{
			InitializeComponent();
			// The starting path is not checked here; only OK tests it.
			this.tbSource.Text = DefaultSourceDirectory;
		}

		#endregion

		#region Public Properties

		public string Source
		{
			get { return this.tbSource.Text; }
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
			this.lblSource = new System.Windows.Forms.Label();
			this.tbSource = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.dlgFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// lblSource
			// 
			this.lblSource.Location = new System.Drawing.Point(12, 12);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(300, 16);
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = "Source Directory to update the project from:";
			// 
			// tbSource
			// 
			this.tbSource.Location = new System.Drawing.Point(12, 30);
			this.tbSource.Name = "tbSource";
			this.tbSource.Size = new System.Drawing.Size(340, 20);
			this.tbSource.TabIndex = 1;
			this.tbSource.Text = "";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(360, 29);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(24, 22);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// UpdateProjectWizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(396, 98);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.tbSource);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpdateProjectWizard";
			this.ShowInTaskbar = false;
			this.Text = "Update Project";
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// Seeding the browser opens it at the typed folder; cancelling the browser leaves the
			// text unchanged.
			this.dlgFolderBrowser.SelectedPath = this.tbSource.Text;
			if (this.dlgFolderBrowser.ShowDialog() == DialogResult.OK)
			{
				this.tbSource.Text = this.dlgFolderBrowser.SelectedPath;
			}
		}

		/// <summary>
		/// Closes with OK only when the source folder exists.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The length test comes first because DirectoryInfo throws on an empty path.
			if (this.tbSource.Text.Length == 0 || ! new DirectoryInfo(this.tbSource.Text).Exists)
			{
				MessageBox.Show("You must enter a valid source directory", "Invalid Source Directory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// OK has no DialogResult of its own, unlike Cancel, so this assignment is what closes
			// the form.
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region Private Fields

		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.TextBox tbSource;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog dlgFolderBrowser;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
