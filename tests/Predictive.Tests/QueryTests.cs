/*
 * Tests saved queries in Configuration through the query dialog: rejecting bad input, running a
 * query over a tokenized tree behind a ProgressScreen, replacing, writing and rereading
 * config.xml, filling the query tree view, and deleting. Each test reads its configuration from
 * its own temp folder, so the user query list starts empty and the first added query is
 * Queries[0]. Dialog answers are queued on a Dialogs instance before the Configuration call that
 * opens the dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PredBase.Classes;
using PredInterface.Classes;
using PredInterface.Config;
using PredInterface.Forms;
using Xunit;

namespace Predictive.Tests
{
    /// <summary>Saved queries: the query dialog, config.xml, the progress screen and the query tree.</summary>
    public class QueryTests : IDisposable
    {
        /// <summary>
        /// Unique per test; Dispose removes it with the config file written there.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "pq" + Guid.NewGuid().ToString("N"));
        readonly Dialogs _dialogs = new Dialogs();

        public void Dispose()
        {
            _dialogs.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Used both for the first read and to check what WriteConfigFile stored, so a failed load
        /// fails the test at once.
        /// </summary>
        Configuration Read()
        {
            Configuration config = new Configuration(_dir, ProductLine.Products.Lite);
            Assert.True(config.GetConfigurationData());
            return config;
        }

        /// <summary>
        /// Picks a metric and an operator, types the value and clicks add; a value that is not a
        /// number is refused with "Invalid Value".
        /// </summary>
        static void Filter(Form f, string metric, string op, string value)
        {
            ((ComboBox)f.Controls.Find("cbMetric", true)[0]).SelectedItem = metric;
            ((ComboBox)f.Controls.Find("cbOperator", true)[0]).SelectedItem = op;
            Dialogs.SetText(f, "tbValue", value);
            Dialogs.Click(f, "btnAddFilter");
        }

        [Fact]
        public void Queries_are_added_run_replaced_and_deleted()
        {
            Configuration config = Read();
            Query run;
            string shownName = null;
            _dialogs.On<frmQueryInterface>(f =>
            {
                Dialogs.SetText(f, "tbQueryName", "Long");
                // Saving before any filter exists gives "No Filters", and "many" is then refused,
                // so exactly those two boxes appear before the valid ">= 3" is saved and run.
                Dialogs.Click(f, "btnSaveAndRun");
                Filter(f, MetricConstants.Loc, ">=", "many");
                Filter(f, MetricConstants.Loc, ">=", "3");
                Dialogs.Click(f, "btnSaveAndRun");
            }).OnMessageBox(DialogResult.OK).OnMessageBox(DialogResult.OK);
            // The out parameter returns the query to run because Save and Run was used.
            Assert.True(config.AddQuery(out run));
            Assert.Equal(new object[] { "No Filters", "Invalid Value" }, _dialogs.MessageBoxes.ToArray());

            using (TestTree tree = new TestTree())
            {
                run.Execute(tree.Root);
                // The screen stays open until the query finishes, then returns OK.
                using (ProgressScreen screen = new ProgressScreen(run))
                {
                    Assert.Equal(DialogResult.OK, screen.ShowDialog());
                }
                Assert.Equal(new[] { "add(int a, int b)", "loop(int n)" }, run.CodeModules.Select(m => m.Name).OrderBy(n => n));
            }

            _dialogs.On<frmQueryInterface>(f =>
            {
                shownName = f.Controls.Find("tbQueryName", true)[0].Text;
                // The dialog opens filled with the existing query, so the name read is "Long"; the
                // new filter is added after the first.
                Dialogs.SetText(f, "tbQueryName", "Longer");
                Filter(f, MetricConstants.Loc, "<", "100");
                Dialogs.Click(f, "btnSave");
            });
            Assert.True(config.ReplaceQuery(config.Queries[0], out run));
            // Plain Save asks for no run, so the out query is null.
            Assert.Null(run);
            Assert.Equal("Long", shownName);
            // Writes config.xml, so the second Read must bring back the renamed query and both
            // filters in order.
            config.WriteConfigFile();

            Configuration saved = Read();
            Assert.Equal(new[] { MetricConstants.Loc + " >= 3", MetricConstants.Loc + " < 100" },
                saved.Queries.Single(q => q.Name == "Longer").Filters.Select(f => f.MetricName + " " + f.Comparator + " " + f.Value));
            TreeView tv = new TreeView();
            TreeViews.FillQueryTreeView(tv, saved.Queries);
            // Default queries come under their own node, counted from DefaultQueries; user queries
            // follow in the second.
            Assert.Equal(new[] { "Default Queries", "User Queries" }, tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(DefaultQueries.Queries.Length, tv.Nodes[0].Nodes.Count);
            // Assert.Same checks the node holds the very name string of the loaded query.
            Assert.Same(saved.Queries[0].Name, ((QTreeNode)tv.Nodes[1].Nodes[0]).MyQuery.Name);

            // Yes confirms the delete prompt.
            _dialogs.OnMessageBox(DialogResult.Yes);
            Assert.True(saved.DeleteQuery(saved.Queries[0]));
            Assert.Empty(saved.Queries);
        }

        [Fact]
        public void Declined_rename_onto_another_query_keeps_both()
        {
            Configuration config = Read();
            Query run;
            foreach (string name in new[] { "A", "B" })
            {
                _dialogs.On<frmQueryInterface>(f => { Dialogs.SetText(f, "tbQueryName", name); Filter(f, MetricConstants.Loc, ">=", "3"); Dialogs.Click(f, "btnSave"); });
                Assert.True(config.AddQuery(out run));
            }
            // Renaming A onto the existing B prompts; No makes ReplaceQuery return false and keeps
            // both queries in order.
            _dialogs.On<frmQueryInterface>(f => { Dialogs.SetText(f, "tbQueryName", "B"); Dialogs.Click(f, "btnSave"); }).OnMessageBox(DialogResult.No);
            Assert.False(config.ReplaceQuery(config.Queries[0], out run));
            Assert.Equal(new[] { "A", "B" }, config.Queries.Select(q => q.Name));
        }
    }
}
