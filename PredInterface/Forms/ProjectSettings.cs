/*
 * A modal dialog that preselects the project's current development cycle and lets the user pick
 * one or two years. OK records in Changed whether the pick differs from the cycle captured at
 * construction, then closes. Cancel closes without touching Changed, which stays false. The caller
 * reads DevelopmentCycle and Changed afterwards, and nothing is applied to the project here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PredBase.Classes;
using PredInterface.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Shows the project's development cycle and lets the user choose another.
	/// </summary>
	public class ProjectSettings : System.Windows.Forms.Form
	{
		#region Constructors

		public ProjectSettings(Project CurrentProject)
		{
			InitializeComponent();
			_originalCycle = CurrentProject.DevelopmentCycle;
			// Any cycle other than TwoYear is shown as one year, so one of the two buttons always
			// starts checked.
			if (_originalCycle == ErrorTrendThreshold.DevelopmentCycles.TwoYear)
			{
				this.rbTwoYear.Checked = true;
			}
			else
			{
				this.rbOneYear.Checked = true;
			}
		}

		#endregion

		#region Public Properties

		public ErrorTrendThreshold.DevelopmentCycles DevelopmentCycle
		{
			get
			{
				if (this.rbTwoYear.Checked)
				{
					return ErrorTrendThreshold.DevelopmentCycles.TwoYear;
				}
				return ErrorTrendThreshold.DevelopmentCycles.OneYear;
			}
		}

		/// <summary>
		/// True only when OK was pressed with a cycle other than the project's.
		/// </summary>
		public bool Changed
		{
			get { return _changed; }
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
			this.gbDevelopmentCycle = new System.Windows.Forms.GroupBox();
			this.rbOneYear = new System.Windows.Forms.RadioButton();
			this.rbTwoYear = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbDevelopmentCycle.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbDevelopmentCycle
			// 
			this.gbDevelopmentCycle.Controls.Add(this.rbOneYear);
			this.gbDevelopmentCycle.Controls.Add(this.rbTwoYear);
			this.gbDevelopmentCycle.Location = new System.Drawing.Point(12, 12);
			this.gbDevelopmentCycle.Name = "gbDevelopmentCycle";
			this.gbDevelopmentCycle.Size = new System.Drawing.Size(300, 48);
			this.gbDevelopmentCycle.TabIndex = 0;
			this.gbDevelopmentCycle.TabStop = false;
			this.gbDevelopmentCycle.Text = "Development Cycle";
			// 
			// rbOneYear
			// 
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
			this.btnOK.Location = new System.Drawing.Point(156, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// ProjectSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 104);
			this.Controls.Add(this.gbDevelopmentCycle);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Settings";
			this.gbDevelopmentCycle.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Compares against the value saved at construction rather than re-reading the project,
			// so a change to the project made while the dialog is open is not seen.
			_changed = this.DevelopmentCycle != _originalCycle;
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region Private Fields

		private ErrorTrendThreshold.DevelopmentCycles _originalCycle;
		private bool _changed = false;
		private System.Windows.Forms.GroupBox gbDevelopmentCycle;
		private System.Windows.Forms.RadioButton rbOneYear;
		private System.Windows.Forms.RadioButton rbTwoYear;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
