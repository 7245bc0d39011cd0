/*
 * A modal progress dialog that runs the given object's work on a background thread started in
 * Load. A timer then polls the object every 100 ms on the UI thread. Each tick copies the status
 * text and either cycles the bar or shows the reported percentage. Once the thread has ended, the
 * tick sets DialogResult, which closes the dialog. Cancel asks the object to abort, and the dialog
 * still waits for the thread to end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PredBase.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Runs an IThreadedObject's MyThreadedFunction on a worker thread while it is shown with
	/// ShowDialog, shows its progress, and closes by itself when the thread ends.
	/// </summary>
	public class ProgressScreen : System.Windows.Forms.Form
	{
		#region Constructors

		public ProgressScreen(IThreadedObject ThreadedObject)
		{
			InitializeComponent();
			_threadedObject = ThreadedObject;
			this.Text = _threadedObject.ProgressTitle;
			this.lblStatus.Text = _threadedObject.ProgressStatus;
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
			this.components = new System.ComponentModel.Container();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pbProgress = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 12);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(372, 32);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "";
			// 
			// pbProgress
			// 
			this.pbProgress.Location = new System.Drawing.Point(12, 50);
			this.pbProgress.Maximum = 100;
			this.pbProgress.Minimum = 0;
			this.pbProgress.Name = "pbProgress";
			this.pbProgress.Size = new System.Drawing.Size(372, 20);
			this.pbProgress.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(309, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tmrRefresh
			// 
			this.tmrRefresh.Interval = 100;
			this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
			// 
			// ProgressScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 130);
			this.ControlBox = false;
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.pbProgress);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.ProgressScreen_Load);
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void ProgressScreen_Load(object sender, System.EventArgs e)
		{
			// IsBackground keeps this thread from holding the process open after the UI exits.
			_workerThread = new Thread(_threadedObject.MyThreadedFunction);
			_workerThread.IsBackground = true;
			_workerThread.Start();
			this.tmrRefresh.Start();
		}

		/// <summary>
		/// Refreshes the status and the bar; once the worker has ended the dialog closes, with
		/// Cancel when the user cancelled.
		/// </summary>
		private void tmrRefresh_Tick(object sender, System.EventArgs e)
		{
			this.lblStatus.Text = _threadedObject.ProgressStatus;
			if (_threadedObject.ProgressContinuous)
			{
				// Adds 5 and wraps past Maximum: with Maximum 100, 95 goes to 100 and 100 goes to
				// (105 % 101) = 4.
				this.pbProgress.Value = (this.pbProgress.Value + 5) % (this.pbProgress.Maximum + 1);
			}
			else
			{
				// Clamps the reported percentage into 0..100, so -3 shows 0 and 120 shows 100; an
				// out-of-range Value would throw.
				this.pbProgress.Value = Math.Max(this.pbProgress.Minimum, Math.Min(this.pbProgress.Maximum, _threadedObject.PercentComplete));
			}

			if (!_workerThread.IsAlive)
			{
				this.tmrRefresh.Stop();
				DialogResult = _cancelled ? DialogResult.Cancel : DialogResult.OK;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_cancelled = true;
			_threadedObject.Abort();
		}

		#endregion

		#region Private Fields

		private IThreadedObject _threadedObject;
		private Thread _workerThread;
		private bool _cancelled = false;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ProgressBar pbProgress;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer tmrRefresh;
		private System.ComponentModel.IContainer components;

		#endregion
	}
}
