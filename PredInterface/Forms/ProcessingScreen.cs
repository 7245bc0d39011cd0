/*
 * A modeless progress window for source processing that exposes its bar, its current-file label
 * and a thread field for the caller to set. Its Cancel button only raises a flag that the caller
 * reads through Cancelled. The form itself never reads processingThread, stops work or closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PredInterface.Forms
{
	/// <summary>
	/// Shown (modeless) while the tokenizer runs; Project fills the bar and the file label and
	/// reads Cancelled.
	/// </summary>
	public class ProcessingScreen : System.Windows.Forms.Form
	{
		#region Public Fields

		/// <summary>
		/// Its range is 0 to 100, so the caller's values must stay within that range or setting
		/// Value throws.
		/// </summary>
		public System.Windows.Forms.ProgressBar pbProcessing;
		public System.Windows.Forms.Label lblCurrentFile;
		/// <summary>
		/// The tokenizer's thread, assigned by Project.
		/// </summary>
		public System.Threading.Thread processingThread;

		#endregion

		#region Constructors

		public ProcessingScreen()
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
			this.lblProcessing = new System.Windows.Forms.Label();
			this.lblCurrentFile = new System.Windows.Forms.Label();
			this.pbProcessing = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProcessing
			// 
			this.lblProcessing.Location = new System.Drawing.Point(12, 12);
			this.lblProcessing.Name = "lblProcessing";
			this.lblProcessing.Size = new System.Drawing.Size(372, 16);
			this.lblProcessing.TabIndex = 0;
			this.lblProcessing.Text = "Processing source files...";
			// 
			// lblCurrentFile
			// 
			this.lblCurrentFile.Location = new System.Drawing.Point(12, 32);
			this.lblCurrentFile.Name = "lblCurrentFile";
			this.lblCurrentFile.Size = new System.Drawing.Size(372, 16);
			this.lblCurrentFile.TabIndex = 1;
			this.lblCurrentFile.Text = "";
			// 
			// pbProcessing
			// 
			this.pbProcessing.Location = new System.Drawing.Point(12, 56);
			this.pbProcessing.Maximum = 100;
			this.pbProcessing.Minimum = 0;
			this.pbProcessing.Name = "pbProcessing";
			this.pbProcessing.Size = new System.Drawing.Size(372, 20);
			this.pbProcessing.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(309, 86);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ProcessingScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 136);
			this.ControlBox = false;
			this.Controls.Add(this.lblProcessing);
			this.Controls.Add(this.lblCurrentFile);
			this.Controls.Add(this.pbProcessing);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProcessingScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Processing";
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_cancelled = true;
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// Never reset, so a single click stays in force for the life of the form.
		/// </summary>
		private bool _cancelled = false;
		private System.Windows.Forms.Label lblProcessing;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
