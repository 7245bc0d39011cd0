/*
 * Edits a query in a form. The metric list comes from the standard module columns less the name
 * columns. Each added filter becomes a list item that carries its QueryFilter in Tag. Either save
 * button turns those tags, in list order, into a new Query read from MyQuery, so a loaded query's
 * filter objects are reused as they are. MyQuery stays null after Cancel, and Execute tells the
 * caller which save button closed the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PredBase.Classes;
using PredInterface.Classes;

namespace PredInterface.Forms
{
	/// <summary>
	/// Edits a query: its name and its filters, each a module metric, an operator and a number.
	/// </summary>
	public class frmQueryInterface : System.Windows.Forms.Form
	{
		#region Public Fields

		/// <summary>
		/// True when the user chose to save and run the query rather than just save it. A plain
		/// field, so it can still be read after the form is disposed.
		/// </summary>
		public bool Execute = false;

		#endregion

		#region Constructors

		public frmQueryInterface()
		{
			InitializeComponent();

			// The metrics a module carries: the module columns less the three name columns.
			foreach (string s in DefaultConfiguration.ModuleColumnsProStandard)
			{
				if (!s.Equals(MetricConstants.LevelPath) && !s.Equals(MetricConstants.Filename) && !s.Equals(MetricConstants.ModuleName))
				{
					this.cbMetric.Items.Add(s);
				}
			}
			// These strings are what btnAddFilter_Click passes to RelationalOperator.Parse, so
			// each must be one it accepts.
			this.cbOperator.Items.AddRange(new object[] { "<", "<=", ">", ">=", "==", "!=" });
			// Both lists start at index 0 and take no free text, so the casts in
			// btnAddFilter_Click always get a string; index 0 needs at least one non-name module
			// column.
			this.cbMetric.SelectedIndex = 0;
			this.cbOperator.SelectedIndex = 0;
		}

		/// <summary>
		/// Chains to the default constructor first, so the combos are filled before the old filters
		/// are listed.
		/// </summary>
		public frmQueryInterface(Query OldQuery) : this()
		{
			this.tbQueryName.Text = OldQuery.Name;
			foreach (QueryFilter qf in OldQuery.Filters)
			{
				AddFilterItem(qf);
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The query built from the name and the filters when the user saved.
		/// </summary>
		public Query MyQuery
		{
			get { return _myQuery; }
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
			this.lblQueryName = new System.Windows.Forms.Label();
			this.tbQueryName = new System.Windows.Forms.TextBox();
			this.lvFilters = new System.Windows.Forms.ListView();
			this.chMetric = new System.Windows.Forms.ColumnHeader();
			this.chOperator = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.cbMetric = new System.Windows.Forms.ComboBox();
			this.cbOperator = new System.Windows.Forms.ComboBox();
			this.tbValue = new System.Windows.Forms.TextBox();
			this.btnAddFilter = new System.Windows.Forms.Button();
			this.btnRemoveFilter = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSaveAndRun = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQueryName
			// 
			this.lblQueryName.Location = new System.Drawing.Point(12, 12);
			this.lblQueryName.Name = "lblQueryName";
			this.lblQueryName.Size = new System.Drawing.Size(80, 20);
			this.lblQueryName.TabIndex = 0;
			this.lblQueryName.Text = "Query Name:";
			// 
			// tbQueryName
			// 
			this.tbQueryName.Location = new System.Drawing.Point(96, 10);
			this.tbQueryName.Name = "tbQueryName";
			this.tbQueryName.Size = new System.Drawing.Size(344, 20);
			this.tbQueryName.TabIndex = 1;
			this.tbQueryName.Text = "";
			// 
			// lvFilters
			// 
			this.lvFilters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.chMetric,
																						this.chOperator,
																						this.chValue});
			this.lvFilters.FullRowSelect = true;
			this.lvFilters.GridLines = true;
			this.lvFilters.Location = new System.Drawing.Point(12, 40);
			this.lvFilters.MultiSelect = false;
			this.lvFilters.Name = "lvFilters";
			this.lvFilters.Size = new System.Drawing.Size(428, 140);
			this.lvFilters.TabIndex = 2;
			this.lvFilters.View = System.Windows.Forms.View.Details;
			// 
			// chMetric
			// 
			this.chMetric.Text = "Metric";
			this.chMetric.Width = 250;
			// 
			// chOperator
			// 
			this.chOperator.Text = "Operator";
			this.chOperator.Width = 70;
			// 
			// chValue
			// 
			this.chValue.Text = "Value";
			this.chValue.Width = 100;
			// 
			// cbMetric
			// 
			this.cbMetric.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMetric.Location = new System.Drawing.Point(12, 190);
			this.cbMetric.Name = "cbMetric";
			this.cbMetric.Size = new System.Drawing.Size(220, 21);
			this.cbMetric.TabIndex = 3;
			// 
			// cbOperator
			// 
			this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOperator.Location = new System.Drawing.Point(240, 190);
			this.cbOperator.Name = "cbOperator";
			this.cbOperator.Size = new System.Drawing.Size(56, 21);
			this.cbOperator.TabIndex = 4;
			// 
			// tbValue
			// 
			this.tbValue.Location = new System.Drawing.Point(304, 190);
			this.tbValue.Name = "tbValue";
			this.tbValue.Size = new System.Drawing.Size(136, 20);
			this.tbValue.TabIndex = 5;
			this.tbValue.Text = "";
			// 
			// btnAddFilter
			// 
			this.btnAddFilter.Location = new System.Drawing.Point(12, 220);
			this.btnAddFilter.Name = "btnAddFilter";
			this.btnAddFilter.Size = new System.Drawing.Size(100, 23);
			this.btnAddFilter.TabIndex = 6;
			this.btnAddFilter.Text = "Add Filter";
			this.btnAddFilter.Click += new System.EventHandler(this.btnAddFilter_Click);
			// 
			// btnRemoveFilter
			// 
			this.btnRemoveFilter.Location = new System.Drawing.Point(120, 220);
			this.btnRemoveFilter.Name = "btnRemoveFilter";
			this.btnRemoveFilter.Size = new System.Drawing.Size(100, 23);
			this.btnRemoveFilter.TabIndex = 7;
			this.btnRemoveFilter.Text = "Remove Filter";
			this.btnRemoveFilter.Click += new System.EventHandler(this.btnRemoveFilter_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(184, 260);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 23);
			this.btnSave.TabIndex = 8;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnSaveAndRun
			// 
			this.btnSaveAndRun.Location = new System.Drawing.Point(272, 260);
			this.btnSaveAndRun.Name = "btnSaveAndRun";
			this.btnSaveAndRun.Size = new System.Drawing.Size(90, 23);
			this.btnSaveAndRun.TabIndex = 9;
			this.btnSaveAndRun.Text = "Save and Run";
			this.btnSaveAndRun.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(370, 260);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(70, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// frmQueryInterface
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(452, 294);
			this.Controls.Add(this.lblQueryName);
			this.Controls.Add(this.tbQueryName);
			this.Controls.Add(this.lvFilters);
			this.Controls.Add(this.cbMetric);
			this.Controls.Add(this.cbOperator);
			this.Controls.Add(this.tbValue);
			this.Controls.Add(this.btnAddFilter);
			this.Controls.Add(this.btnRemoveFilter);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnSaveAndRun);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQueryInterface";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Query";
			this.ResumeLayout(false);

		}

		#endregion

		#region Private Methods

		private void AddFilterItem(QueryFilter Filter)
		{
			// Only the text columns are shown; the QueryFilter object in Tag is what btnSave_Click
			// reads back.
			ListViewItem item = new ListViewItem(Filter.MetricName);
			item.SubItems.Add(Filter.Comparator.ToString());
			item.SubItems.Add(Filter.Value.ToString());
			item.Tag = Filter;
			this.lvFilters.Items.Add(item);
		}

		/// <summary>
		/// Adds the filter from the metric, operator and value fields; a value that is not a number
		/// is refused.
		/// </summary>
		private void btnAddFilter_Click(object sender, System.EventArgs e)
		{
			double value;
			// Parsing uses the current culture's number format; an empty box fails and adds no
			// filter.
			if (!Double.TryParse(this.tbValue.Text, out value))
			{
				MessageBox.Show("You must enter a number for the filter value", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			AddFilterItem(new QueryFilter((string) this.cbMetric.SelectedItem, RelationalOperator.Parse((string) this.cbOperator.SelectedItem), value));
			// Cleared only after a successful add, so a refused value stays in the box to correct.
			this.tbValue.Text = "";
		}

		private void btnRemoveFilter_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one item is selected; with none, nothing happens.
			if (this.lvFilters.SelectedItems.Count > 0)
			{
				this.lvFilters.Items.Remove(this.lvFilters.SelectedItems[0]);
			}
		}

		/// <summary>
		/// Save and Save and Run: the query needs a name and at least one filter.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Trim is used only for this check; the Query is given the untrimmed name.
			if (this.tbQueryName.Text.Trim().Length == 0)
			{
				MessageBox.Show("You must enter a query name", "Invalid Query Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.lvFilters.Items.Count == 0)
			{
				MessageBox.Show("You must add at least one filter", "No Filters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			ArrayList filters = new ArrayList();
			foreach (ListViewItem item in this.lvFilters.Items)
			{
				filters.Add(item.Tag);
			}
			_myQuery = new Query(this.tbQueryName.Text, (QueryFilter[]) filters.ToArray(typeof(QueryFilter)));
			// Both save buttons share this handler, so sender tells them apart.
			this.Execute = sender.Equals(this.btnSaveAndRun);
			// Neither save button has its own DialogResult, so this is what closes the form after
			// a valid save.
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region Private Fields

		private Query _myQuery = null;
		private System.Windows.Forms.Label lblQueryName;
		private System.Windows.Forms.TextBox tbQueryName;
		private System.Windows.Forms.ListView lvFilters;
		private System.Windows.Forms.ColumnHeader chMetric;
		private System.Windows.Forms.ColumnHeader chOperator;
		private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.ComboBox cbMetric;
		private System.Windows.Forms.ComboBox cbOperator;
		private System.Windows.Forms.TextBox tbValue;
		private System.Windows.Forms.Button btnAddFilter;
		private System.Windows.Forms.Button btnRemoveFilter;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnSaveAndRun;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		#endregion
	}
}
