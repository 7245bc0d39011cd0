/*
 * A modeless progress window without a close box, shown while a project file is opened. Its bar is
 * public so the caller can move it, and its Cancel button only records a request. The window
 * neither closes nor stops any work itself, so the caller must poll Cancelled and act on it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PredInterface.Forms
{
	/// <summary>
	/// Shown (modeless) while a project file is parsed; the bar cycles through 0-9 as an activity
	/// indicator.
	/// </summary>
	public class OpenScreen : System.Windows.Forms.Form
	{
		#region Public Fields

		public System.Windows.Forms.ProgressBar pbMain;

		#endregion

		#region Constructors

		public OpenScreen()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		public bool Cancelled
		{
			get { return _cancelled; }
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
			this.lblOpening = new System.Windows.Forms.Label();
			this.pbMain = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOpening
			// 
			this.lblOpening.Location = new System.Drawing.Point(12, 12);
			this.lblOpening.Name = "lblOpening";
			this.lblOpening.Size = new System.Drawing.Size(300, 16);
			this.lblOpening.TabIndex = 0;
			this.lblOpening.Text = "Opening project file...";
			// 
			// pbMain
			// 
			this.pbMain.Location = new System.Drawing.Point(12, 34);
			this.pbMain.Maximum = 9;
			this.pbMain.Minimum = 0;
			this.pbMain.Name = "pbMain";
			this.pbMain.Size = new System.Drawing.Size(300, 20);
			this.pbMain.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(237, 64);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// OpenScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(324, 114);
			this.ControlBox = false;
			this.Controls.Add(this.lblOpening);
			this.Controls.Add(this.pbMain);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "OpenScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Opening Project";
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Only sets the flag; further clicks change nothing, and the window stays open.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_cancelled = true;
		}

		#endregion

		#region Private Fields

		private bool _cancelled = false;
		private System.Windows.Forms.Label lblOpening;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
