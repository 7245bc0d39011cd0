/*
 * A fixed modal dialog that shows when the project's heuristic learner last ran and asks for an
 * effort level, which the caller reads through EffortLevel after the dialog closes with OK. The
 * numeric box bounds the value to 1 through 100 and starts at 20.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PredInterface.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Asks the effort level, a whole percentage from 1 to 100, that the heuristic learner runs
	/// with.
	/// </summary>
	public class HeuristicsWizard : System.Windows.Forms.Form
	{
		#region Constructors

		public HeuristicsWizard(Project CurrentProject)
		{
			InitializeComponent();
			// A HeuristicLastRun equal to the project's DefaultHeuristicsDate is treated as never
			// run, so no date is printed for it.
			if (CurrentProject.HeuristicLastRun.Equals(CurrentProject.DefaultHeuristicsDate))
			{
				this.lblLastRun.Text = "The learner has not been run for this project.";
			}
			else
			{
				this.lblLastRun.Text = "The learner was last run on " + CurrentProject.HeuristicLastRun.ToString() + ".";
			}
		}

		#endregion

		#region Public Properties

		public int EffortLevel
		{
			// Reads the box's bounded value of 1 to 100, so an untouched dialog yields the
			// designer default of 20.
			get { return (int) this.nudEffortLevel.Value; }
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
			this.lblLastRun = new System.Windows.Forms.Label();
			this.lblEffortLevel = new System.Windows.Forms.Label();
			this.nudEffortLevel = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudEffortLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLastRun
			// 
			this.lblLastRun.Location = new System.Drawing.Point(12, 12);
			this.lblLastRun.Name = "lblLastRun";
			this.lblLastRun.Size = new System.Drawing.Size(300, 16);
			this.lblLastRun.TabIndex = 0;
			this.lblLastRun.Text = "";
			// 
			// lblEffortLevel
			// 
			this.lblEffortLevel.Location = new System.Drawing.Point(12, 40);
			this.lblEffortLevel.Name = "lblEffortLevel";
			this.lblEffortLevel.Size = new System.Drawing.Size(220, 20);
			this.lblEffortLevel.TabIndex = 1;
			this.lblEffortLevel.Text = "Effort level (percent of the code to inspect):";
			// 
			// nudEffortLevel
			// 
			this.nudEffortLevel.Location = new System.Drawing.Point(240, 38);
			this.nudEffortLevel.Maximum = new System.Decimal(100);
			this.nudEffortLevel.Minimum = new System.Decimal(1);
			this.nudEffortLevel.Name = "nudEffortLevel";
			this.nudEffortLevel.Size = new System.Drawing.Size(72, 20);
			this.nudEffortLevel.TabIndex = 2;
			this.nudEffortLevel.Value = new System.Decimal(20);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// HeuristicsWizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 106);
			this.Controls.Add(this.lblLastRun);
			this.Controls.Add(this.lblEffortLevel);
			this.Controls.Add(this.nudEffortLevel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HeuristicsWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Heuristics Mode";
			((System.ComponentModel.ISupportInitialize)(this.nudEffortLevel)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Fields

		private System.Windows.Forms.Label lblLastRun;
		private System.Windows.Forms.Label lblEffortLevel;
		private System.Windows.Forms.NumericUpDown nudEffortLevel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
