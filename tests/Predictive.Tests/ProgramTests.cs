/*
 * Drives the program's jobs through its own classes under Mono: Load repeats the main window's
 * start-up, and each test then calls what a menu handler would call. Each test makes its own
 * temporary home folder and points XDG_CONFIG_HOME at it, so config.xml is created there. Dialogs
 * answers the forms that a call opens, and answers must be queued before that call. Dispose undoes
 * the environment variable and the LOC limit, then deletes the folder.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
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
    /// <summary>
    /// The program's jobs. Its window refuses to run without a licence, so behind the start the
    /// tests create the classes that the window's handlers create and call them as they do.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        readonly string _home = Path.Combine(Path.GetTempPath(), "pg" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Dialogs is created with the test, so its timer is already running when a test's first
        /// call opens a form.
        /// </summary>
        readonly Dialogs _dialogs = new Dialogs();
        /// <summary>
        /// OnDetails adds the text of each Details window it closes to this list.
        /// </summary>
        readonly ArrayList _details = new ArrayList();

        public ProgramTests()
        {
            Directory.CreateDirectory(_home);
            // The per-user folder of config.xml lies below XDG_CONFIG_HOME under Mono.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _home);
        }

        public void Dispose()
        {
            // Stop the timer before the folder it may touch is deleted.
            _dialogs.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // Undoes LimitLoc(2000) from the tests that set it; the assembly disables parallel
            // tests, so this value would otherwise carry into the next test.
            ProgramConstants.LimitLoc(-1);
            Directory.Delete(_home, true);
        }

        /// <summary>As frmPredictiveLite_Load: the configuration, then the column headers.</summary>
        static Configuration Load(ListView levels, ListView modules)
        {
            // GetConfigurationData returns true both when it reads an existing config.xml and when
            // it creates the default one, which the next test checks.
            Configuration config = new Configuration(SystemConfiguration.ConfigDirectoryPath, ProductLine.Products.Lite);
            Assert.True(config.GetConfigurationData());
            ListViews.fillLevelColumnHeaders(levels, config, Project.Mode.Standard);
            ListViews.fillModuleColumnHeaders(modules, config, Project.Mode.Standard);
            return config;
        }

        static string[] Headers(ListView lv)
        {
            // Header texts in column order, so a test can compare them with a whole default list.
            return lv.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
        }

        [Fact]
        public void Start_ends_at_the_refused_licence()
        {
            // The path is quoted so that spaces in the output folder survive as one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Predictive_Eval.exe") + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process program = Process.Start(start))
            {
                // Reading stderr to its end before WaitForExit stops the child from blocking on a
                // full pipe.
                string errors = program.StandardError.ReadToEnd();
                Assert.True(program.WaitForExit(30000));
                // The refused licence still ends with exit code 0, and no exception text may
                // appear on stderr.
                Assert.Equal(0, program.ExitCode);
                Assert.DoesNotContain("Exception", errors);
            }
        }

        [Fact]
        public void Load_creates_or_reads_the_lite_configuration()
        {
            ListView levels = new ListView(), modules = new ListView();
            Configuration config = Load(levels, modules);
            // The first Load writes config.xml into the folder below XDG_CONFIG_HOME.
            Assert.True(File.Exists(Path.Combine(SystemConfiguration.ConfigDirectoryPath, "config.xml")));
            Assert.Equal(DefaultConfiguration.LevelColumnsLite, Headers(levels));
            Assert.Equal(DefaultConfiguration.ModuleColumnsLite, Headers(modules));

            // Dropping Volume and turning off DisplayProjectErrors, then writing, checks that a
            // fresh Load reads both changes back from config.xml.
            config.StandardModuleList.Remove(MetricConstants.Volume);
            config.DisplayProjectErrors = false;
            config.WriteConfigFile();
            Configuration again = Load(levels, modules);
            Assert.False(again.DisplayProjectErrors);
            Assert.DoesNotContain(MetricConstants.Volume, Headers(modules));
        }

        [Fact]
        public void New_project_fills_the_tree_and_the_lists()
        {
            ListView levels = new ListView(), modules = new ListView();
            TreeView tree = new TreeView();
            Configuration config = Load(levels, modules);
            // 2000 lines is more than the small TestTree source holds, so the cap does not cut
            // this project short.
            ProgramConstants.LimitLoc(2000);
            using (TestTree source = new TestTree())
            {
                Project project = new Project(SystemConfiguration.TemporaryCodeZip, SystemConfiguration.TemporarySaveFile);
                // Queued before CreateNewProject, which opens the wizard; the answer fills in the
                // name Demo and the source folder, then presses OK.
                _dialogs.OnNewProject("Demo", source.Dir);
                Assert.True(project.CreateNewProject(false, config.SourceDirectory, ErrorTrendThreshold.DevelopmentCycles.OneYear, Point.Empty, new Size(640, 480), new PrinterSettings(), new PageSettings(), ProductLine.Products.Lite));

                TreeViews.FillMainTreeView(tree, project.RootLevel);
                tree.SelectedNode = tree.Nodes[0];
                ListViews.fillLevels(levels, tree.SelectedNode, config);
                LevelListViewItem sub = levels.Items.Cast<LevelListViewItem>().Single(i => i.Text == "sub");
                // Each level list item keeps the tree node of the same name, which is how opening
                // a level finds its modules.
                Assert.Same(tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "sub"), sub.Node);

                // Opening a level lists its modules; the View menu's risk filters hide the Low ones.
                ListViews.fillModules(modules, (CodeModule[])((PTreeNode)sub.Node).levels.Modules.ToArray(typeof(CodeModule)), config, true, true, true);
                // With the first three flags true, both modules of sub are listed.
                Assert.Equal(new[] { "add(int a, int b)", "f(void)" }, modules.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                CodeModule[] all = (CodeModule[])Level.GetAllModules(project.RootLevel).ToArray(typeof(CodeModule));
                // With the last flag false, only one module of the whole project is left, and its
                // Risk of 1 is drawn in the configured medium colour.
                ListViews.fillModules(modules, all, config, true, true, false);
                ModuleListViewItem medium = (ModuleListViewItem)modules.Items.Cast<ListViewItem>().Single();
                Assert.Equal(1, medium.module.Risk);
                Assert.Equal(config.MediumColor, medium.SubItems[2].BackColor);

                // View: the module's code read back from the temporary code zip.
                _dialogs.OnDetails(_details);
                // DisplayModuleData opens a Details window; the queued answer copies its text and
                // closes it, and the text begins with the module name.
                project.DisplayModuleData(medium.module, SystemConfiguration.TemporaryCodeZip, new PrinterSettings(), new PageSettings());
                Assert.StartsWith(medium.module.Name, (string)_details[0]);
            }
        }

        [Fact]
        public void New_project_stops_at_the_lines_of_code_cap()
        {
            ListView levels = new ListView(), modules = new ListView();
            Configuration config = Load(levels, modules);
            ProgramConstants.LimitLoc(2000);
            using (TestTree source = new TestTree())
            {
                // Each file has 104 lines (2 header lines, 100 increments, 2 closing lines), so
                // the 30 files hold 3120 lines. Past the 2000 cap after about 19 of them, reading
                // stops.
                for (int i = 0; i < 30; i++) source.Write("big/f" + i + ".c", "int f" + i + "(int a)\n{\n" + string.Concat(Enumerable.Repeat("\ta = a + 1;\n", 100)) + "\treturn a;\n}\n");
                Project project = new Project(SystemConfiguration.TemporaryCodeZip, SystemConfiguration.TemporarySaveFile);
                // Answers run in queue order: first the wizard, then the cap's message box.
                _dialogs.OnNewProject("Big", source.Dir).OnMessageBox(DialogResult.OK);
                Assert.True(project.CreateNewProject(false, config.SourceDirectory, ErrorTrendThreshold.DevelopmentCycles.OneYear, Point.Empty, new Size(640, 480), new PrinterSettings(), new PageSettings(), ProductLine.Products.Lite));
                Assert.Equal("LOC Limit Exceeded", _dialogs.MessageBoxes[0]);
                // Creation still returns true but keeps only what was read before the cap, between
                // 1 and 25 modules.
                Assert.InRange(Level.GetAllModules(project.RootLevel).Count, 1, 25);
            }
        }

        /// <summary>
        /// Finds the first control with this name anywhere in the form, including nested
        /// containers.
        /// </summary>
        static ListBox List(Form f, string name) { return (ListBox)f.Controls.Find(name, true)[0]; }

        [Fact]
        public void Preferences_are_saved_and_rebuild_the_headers()
        {
            ListView levels = new ListView(), modules = new ListView();
            Configuration config = Load(levels, modules);
            string source = config.SourceDirectory;
            // The whole session runs inside the answer while the form's ShowDialog loop is pumping
            // messages.
            _dialogs.On<ProgConfigPro>(f =>
            {
                // An empty folder is refused and nothing is saved.
                Dialogs.SetText(f, "tbDefaultSourceDirectory", "");
                // The refusal's message box opens modally inside this click; the first queued
                // OnMessageBox answers it on a later tick, and then the click returns.
                Dialogs.Click(f, "btnSaveChanges");
                Assert.Equal(source, config.SourceDirectory);
                Dialogs.SetText(f, "tbDefaultSourceDirectory", _home);
                Dialogs.SetText(f, "tbDefaultOutputDirectory", _home);
                // The chosen colour is taken from the button's BackColor; it is read back later as
                // HighColor.
                f.Controls.Find("btnHighRisk", true)[0].BackColor = Color.Blue;
                ((CheckBox)f.Controls.Find("cbDisplayProjectErrors", true)[0]).Checked = false;

                ListBox shown = List(f, "lbModuleStandardDisplayedColumns");
                shown.SetSelected(shown.Items.IndexOf(MetricConstants.ModuleName), true);
                // ModuleName cannot be moved out of the displayed list; this raises the second
                // message box, "… cannot be removed.".
                Dialogs.Click(f, "btnModuleStandardMoveLeft");
                // Clear the selection so that only Volume is selected for the next move.
                shown.ClearSelected();
                shown.SetSelected(shown.Items.IndexOf(MetricConstants.Volume), true);
                Dialogs.Click(f, "btnModuleStandardMoveLeft");
                shown.SetSelected(shown.Items.IndexOf(MetricConstants.Loc), true);
                // After Volume is gone, ModuleName is at index 2 and Loc at index 3, so moving Loc
                // up swaps them, as the expected headers show.
                Dialogs.Click(f, "btnModuleStandardMoveUp");
                ((TabControl)f.Controls.Find("tcMain", true)[0]).SelectedIndex = PreferenceTabConstants.LEVEL_COLUMNS;
                // Restore acts on the selected tab, and the level columns come back as the Pro
                // default list, not the Lite one.
                Dialogs.Click(f, "btnRestoreDefaultStandardLevelList");
                // This save is valid and closes the form with OK, which ends the ShowDialog below.
                Dialogs.Click(f, "btnSaveChanges");
            }).OnMessageBox(DialogResult.OK).OnMessageBox(DialogResult.OK);
            using (ProgConfigPro form = new ProgConfigPro(config, PreferenceTabConstants.MODULE_COLUMNS))
            {
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.Equal(new object[] { "Invalid Source Directory", MetricConstants.ModuleName + " cannot be removed." }, _dialogs.MessageBoxes.ToArray());

            // As ShowPreferencesMenu: write config.xml, then rebuild the headers.
            config.WriteConfigFile();
            // Clearing removes the old columns, so the headers that Load builds come only from the
            // saved file.
            levels.Clear();
            modules.Clear();
            Configuration saved = Load(levels, modules);
            string[] expected = DefaultConfiguration.ModuleColumnsLite.Where(c => c != MetricConstants.Volume).ToArray();
            expected[2] = MetricConstants.Loc;
            expected[3] = MetricConstants.ModuleName;
            Assert.Equal(expected, Headers(modules));
            Assert.Equal(DefaultConfiguration.LevelColumnsPro, Headers(levels));
            // Colours are compared as ARGB values because Color equality also compares names, so a
            // saved and reloaded blue may not equal Color.Blue.
            Assert.Equal(new object[] { _home, _home, Color.Blue.ToArgb(), false },
                new object[] { saved.SourceDirectory, saved.OutputDirectory, saved.HighColor.ToArgb(), saved.DisplayProjectErrors });
        }

        [Fact]
        public void Preferences_refuse_a_blank_folder()
        {
            Configuration config = Load(new ListView(), new ListView());
            _dialogs.OnMessageBox(DialogResult.OK);
            using (ProgConfigPro form = new ProgConfigPro(config, PreferenceTabConstants.MODULE_COLUMNS))
            {
                // Show, not ShowDialog: the click below runs on the test thread, and the timer
                // answers the message box inside that box's own modal loop.
                form.Show();
                // A folder made only of spaces is refused in the same way as an empty one.
                Dialogs.SetText(form, "tbDefaultSourceDirectory", "   ");
                Dialogs.Click(form, "btnSaveChanges");
            }
            Assert.Equal("Invalid Source Directory", _dialogs.MessageBoxes[0]);
        }

        [Fact]
        public void Column_click_sorts_numbers_as_numbers_and_again_reverses()
        {
            ListView lv = new ListView();
            lv.View = View.Details;
            // Reading Handle creates the control's native window before items are added and
            // sorted.
            Assert.NotEqual(IntPtr.Zero, lv.Handle);
            lv.Columns.Add("name", 50, HorizontalAlignment.Left);
            lv.Columns.Add("value", 50, HorizontalAlignment.Left);
            foreach (string[] row in new[] { new[] { "a", "10" }, new[] { "b", "9" }, new[] { "c", "100" } })
            {
                lv.Items.Add(new ListViewItem(row));
            }
            lv.ListViewItemSorter = new ListViewItemComparer(1, SortOrder.Ascending);
            lv.Sort();
            // Ascending on column 1 gives 100, 10, 9, while text order would be 10, 100, 9, so the
            // values are compared as numbers.
            Assert.Equal("100 10 9", string.Join(" ", lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
            lv.ListViewItemSorter = new ListViewItemComparer(1, SortOrder.Descending);
            lv.Sort();
            Assert.Equal("9 10 100", string.Join(" ", lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text)));
            lv.ListViewItemSorter = new ListViewItemComparer(0, SortOrder.Descending);
            lv.Sort();
            // Column 0 holds text, and Descending gives a, b, c.
            Assert.Equal("a b c", string.Join(" ", lv.Items.Cast<ListViewItem>().Select(i => i.Text)));
        }

        [Fact]
        public void Help_contents_hands_the_help_file_to_the_viewer()
        {
            string viewer = Path.Combine(_home, "viewer.sh"), shown = Path.Combine(_home, "shown.txt");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > \"" + shown + "\"\n");
            // The script must be executable before it can be started.
            Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Help.ShowHelp(new Control(), SystemConfiguration.HelpFile);
                // The viewer runs as a separate process, so the test polls for its output for up
                // to 100 × 100 ms.
                for (int i = 0; i < 100 && !File.Exists(shown); i++) System.Threading.Thread.Sleep(100);
                Assert.Equal(SystemConfiguration.HelpFile, File.ReadAllText(shown).Trim());
                Assert.Contains("<h2>File</h2>", File.ReadAllText(SystemConfiguration.HelpFile));
            }
            finally
            {
                // Unset so that later tests do not start the script.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
            }
        }

        [Fact]
        public void About_shows_the_version()
        {
            string version = null;
            _dialogs.On<Predictive_Lite.About>(a =>
            {
                version = a.Controls.Find("lblVersion", true)[0].Text;
                // The version is read inside the answer because the form is closed once ShowDialog
                // returns.
                Dialogs.Click(a, "btnOK");
            });
            Assert.Equal(DialogResult.OK, new Predictive_Lite.About().ShowDialog());
            Assert.Equal("Version " + typeof(Predictive_Lite.About).Assembly.GetName().Version, version);
        }
    }
}
