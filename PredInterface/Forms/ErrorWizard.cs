/*
 * A fixed modal dialog that offers three mutually exclusive error-history actions as radio buttons
 * and reports the chosen one through Mode after it closes. OK and Cancel close it through their
 * DialogResult alone, so the caller must check that result before acting on Mode. The template
 * option starts checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PredInterface.Forms
{
	/// <summary>
	/// Lets the user choose what to do with the error history: write the import template, or
	/// import a filled-in template replacing or merging with the recorded errors.
	/// </summary>
	public class ErrorWizard : System.Windows.Forms.Form
	{
		#region Modes

		public enum Modes
		{
			Generate_Template,
			Replace_Data,
			Merge_Data
		}

		#endregion

		#region Constructors

		public ErrorWizard()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Falls through to Generate_Template when neither import button is checked, so an
		/// untouched dialog reports Generate_Template.
		/// </summary>
		public Modes Mode
		{
			get
			{
				if (this.rbReplaceData.Checked)
				{
					return Modes.Replace_Data;
				}
				else if (this.rbMergeData.Checked)
				{
					return Modes.Merge_Data;
				}
				return Modes.Generate_Template;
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
			this.gbAction = new System.Windows.Forms.GroupBox();
			this.rbGenerateTemplate = new System.Windows.Forms.RadioButton();
			this.rbReplaceData = new System.Windows.Forms.RadioButton();
			this.rbMergeData = new System.Windows.Forms.RadioButton();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gbAction.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbAction
			// 
			this.gbAction.Controls.Add(this.rbGenerateTemplate);
			this.gbAction.Controls.Add(this.rbReplaceData);
			this.gbAction.Controls.Add(this.rbMergeData);
			this.gbAction.Location = new System.Drawing.Point(12, 12);
			this.gbAction.Name = "gbAction";
			this.gbAction.Size = new System.Drawing.Size(300, 96);
			this.gbAction.TabIndex = 0;
			this.gbAction.TabStop = false;
			this.gbAction.Text = "Error History";
			// 
			// rbGenerateTemplate
			// 
			this.rbGenerateTemplate.Checked = true;
			this.rbGenerateTemplate.Location = new System.Drawing.Point(12, 20);
			this.rbGenerateTemplate.Name = "rbGenerateTemplate";
			this.rbGenerateTemplate.Size = new System.Drawing.Size(280, 20);
			this.rbGenerateTemplate.TabIndex = 0;
			this.rbGenerateTemplate.Text = "Generate an error import template";
			// 
			// rbReplaceData
			// 
			this.rbReplaceData.Location = new System.Drawing.Point(12, 44);
			this.rbReplaceData.Name = "rbReplaceData";
			this.rbReplaceData.Size = new System.Drawing.Size(280, 20);
			this.rbReplaceData.TabIndex = 1;
			this.rbReplaceData.Text = "Import errors, replacing the existing history";
			// 
			// rbMergeData
			// 
			this.rbMergeData.Location = new System.Drawing.Point(12, 68);
			this.rbMergeData.Name = "rbMergeData";
			this.rbMergeData.Size = new System.Drawing.Size(280, 20);
			this.rbMergeData.TabIndex = 2;
			this.rbMergeData.Text = "Import errors, adding to the existing history";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 118);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 118);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// ErrorWizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 152);
			this.Controls.Add(this.gbAction);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Error Data";
			this.gbAction.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Fields

		private System.Windows.Forms.GroupBox gbAction;
		private System.Windows.Forms.RadioButton rbGenerateTemplate;
		private System.Windows.Forms.RadioButton rbReplaceData;
		private System.Windows.Forms.RadioButton rbMergeData;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Stays null because InitializeComponent creates no components, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
