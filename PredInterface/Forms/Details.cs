/*
 * Shows text lines in a read-only rich text box that callers fill through the public rtbDetails
 * field. Its menu commands save the lines to a text file, copy them to the clipboard, print them
 * or close the window. Printing uses the printer and page settings passed to the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace PredInterface.Forms
{
	public class Details : System.Windows.Forms.Form
	{
	
		#region Public Fields

		public System.Windows.Forms.RichTextBox rtbDetails;

		#endregion

		#region  Constructors
		
		/// <summary>
		/// The printer settings seed the print dialog, and the page settings go unchanged to the
		/// print document.
		/// </summary>
		public Details(PrinterSettings pSettings, PageSettings pgSettings)
		{
			InitializeComponent();
			_pSettings = pSettings;
			_pgSettings = pgSettings;
		}

		#endregion
		
		#region  Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		
		#region  Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Details));
			this.rtbDetails = new System.Windows.Forms.RichTextBox();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.miSave = new System.Windows.Forms.MenuItem();
			this.miCopy = new System.Windows.Forms.MenuItem();
			this.miPrint = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// rtbDetails
			// 
			this.rtbDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbDetails.Location = new System.Drawing.Point(0, 0);
			this.rtbDetails.Name = "rtbDetails";
			this.rtbDetails.ReadOnly = true;
			this.rtbDetails.Size = new System.Drawing.Size(292, 273);
			this.rtbDetails.TabIndex = 0;
			this.rtbDetails.Text = "";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.miSave,
																					 this.miCopy,
																					 this.miPrint,
																					 this.miExit});
			// 
			// miSave
			// 
			this.miSave.Index = 0;
			this.miSave.Text = "&Save";
			this.miSave.Click += new System.EventHandler(this.miSave_Click);
			// 
			// miCopy
			// 
			this.miCopy.Index = 1;
			this.miCopy.Text = "&Copy";
			this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
			// 
			// miPrint
			// 
			this.miPrint.Index = 2;
			this.miPrint.Text = "&Print";
			this.miPrint.Click += new System.EventHandler(this.miPrint_Click);
			// 
			// miExit
			// 
			this.miExit.Index = 3;
			this.miExit.Text = "C&lose";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// dlgSaveFile
			// 
			this.dlgSaveFile.DefaultExt = "txt";
			this.dlgSaveFile.Filter = "Text Files|*.txt|All files|*.*";
			// 
			// Details
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.rtbDetails);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Details";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Text = "Details";
			this.ResumeLayout(false);

		}
		#endregion 

		#region Private Methods

		private void miSave_Click(object sender, System.EventArgs e)
		{
			if(this.dlgSaveFile.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sw = null;

				try
				{
					// Only an open failure is wrapped; write errors escape, after the file is
					// closed.
					sw = new StreamWriter(this.dlgSaveFile.FileName);
				}
				catch(Exception ex)
				{
					throw new Exception("Could not open output file", ex);
				}



				try
				{
					foreach(string l in this.rtbDetails.Lines)
					{
						// WriteLine gives every line, including the last, the writer's own line
						// ending.
						sw.WriteLine(l);
					}
				}
				finally
				{
					sw.Close();
				}
			}
			
		}

		private void miExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void miCopy_Click(object sender, System.EventArgs e)
		{
			string data = "";

			foreach(string l in this.rtbDetails.Lines)
			{
				// Every line gets a trailing newline, so lines "a" and "b" give "a", newline, "b",
				// newline; repeated concatenation grows the string once per line.
				data = data + l + Environment.NewLine;
			}

			// The single-argument form does not keep the data on the clipboard after the
			// application exits.
			Clipboard.SetDataObject(data);
		}

		private void miPrint_Click(object sender, System.EventArgs e)
		{
			PrintDialog pDlg = new PrintDialog();
			pDlg.PrinterSettings = this._pSettings;
			if(pDlg.ShowDialog() == DialogResult.OK)
			{
				// The document gets the printer chosen in the dialog, the stored page settings,
				// the box's lines and the form's font rather than the box's.
				PredInterface.Print.PrintTextDocument pTextDoc = new PredInterface.Print.PrintTextDocument(pDlg.PrinterSettings, this._pgSettings, rtbDetails.Lines, this.Font);
				pTextDoc.Print();
			}		
		}

		#endregion

		#region Private Fields

		private System.Drawing.Printing.PrinterSettings _pSettings;
		private System.Drawing.Printing.PageSettings _pgSettings;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.MenuItem miCopy;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.SaveFileDialog dlgSaveFile;
		private System.Windows.Forms.MenuItem miPrint;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
