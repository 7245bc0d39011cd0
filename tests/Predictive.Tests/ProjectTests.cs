/*
 * Runs Project's create, open, save, update, error import, mode-change, report, print and export
 * actions end to end, with each dialog they open answered by handlers queued on a Dialogs instance
 * before the call. Every test instance gets its own TestTree of C sources and its own temp work
 * folder, and Dispose removes both. Created builds a project named "Demo" from that tree, so most
 * tests start from a tokenized, rated project. Asserts then check return values, the message box
 * captions and Details texts the handlers captured, and the resulting level tree.
 */
using System;
using System.Collections;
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
    /// <summary>Project's actions as the program calls them, with their dialogs answered.</summary>
    public class ProjectTests : IDisposable
    {
        /// <summary>
        /// A fresh source tree per test, written and tokenized by its constructor; its Dir is the
        /// folder the wizards are pointed at.
        /// </summary>
        readonly TestTree _tree = new TestTree();
        /// <summary>
        /// Unique name per instance, so saves, templates and exports of separate tests never meet;
        /// deleted recursively in Dispose.
        /// </summary>
        readonly string _work = Path.Combine(Path.GetTempPath(), "pp" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Tests queue handlers on it for the dialogs an action will open, then read MessageBoxes
        /// for the captions shown and AllAnswered to check every queued handler was used.
        /// </summary>
        readonly Dialogs _dialogs = new Dialogs();
        /// <summary>
        /// Filled by OnDetails with the text of each Details window in the order they open, so
        /// index 0 is the first report shown.
        /// </summary>
        readonly ArrayList _details = new ArrayList();
        /// <summary>
        /// Static, so one printer and one page setting are shared by all tests.
        /// </summary>
        static readonly PrinterSettings Printer = new PrinterSettings();
        static readonly PageSettings Page = new PageSettings();

        public ProjectTests()
        {
            // Made here so the project's zip and save paths and every exported file have an
            // existing folder.
            Directory.CreateDirectory(_work);
        }

        public void Dispose()
        {
            // Dialogs first, then the tree folder and its zip, then the work folder with
            // everything the test wrote.
            _dialogs.Dispose();
            _tree.Dispose();
            Directory.Delete(_work, true);
        }

        string Work(string name) { return Path.Combine(_work, name); }

        /// <summary>
        /// A project with its archive and save file under the work folder; RootLevel stays null
        /// until a create or open succeeds.
        /// </summary>
        Project Empty() { return new Project(Work("code.zip"), Work("save.pre")); }

        void AnswerTwoYears()
        {
            // Answers the next ProjectSettings dialog by checking the two-year radio button and
            // clicking OK.
            _dialogs.On<ProjectSettings>(s => { ((RadioButton)s.Controls.Find("rbTwoYear", true)[0]).Checked = true; Dialogs.Click(s, "btnOK"); });
        }

        bool Create(Project p, bool displayErrors)
        {
            // Always starts with the one-year cycle and the Lite product, so a TwoYear cycle seen
            // later can only have come from the settings dialog.
            return p.CreateNewProject(displayErrors, _tree.Dir, ErrorTrendThreshold.DevelopmentCycles.OneYear, Point.Empty, new Size(800, 600), Printer, Page, ProductLine.Products.Lite);
        }

        Project Created()
        {
            // Created passes displayErrors false, so the broken source file raises no message box
            // that would need an answer.
            Project p = Empty();
            _dialogs.OnNewProject("Demo", _tree.Dir);
            Assert.True(Create(p, false));
            return p;
        }

        [Fact]
        public void New_project_is_tokenized_rated_and_its_errors_offered()
        {
            Project p = Empty();
            // Yes on the "Errors Encountered" box opens a Details window whose text names
            // broken.c; all three handlers must be used.
            _dialogs.OnNewProject("Demo", _tree.Dir).OnMessageBox(DialogResult.Yes).OnDetails(_details);
            Assert.True(Create(p, true));
            Assert.True(_dialogs.AllAnswered);
            Assert.Equal("Errors Encountered", _dialogs.MessageBoxes[0]);
            Assert.Contains("broken.c", (string)_details[0]);
            Assert.Equal("Demo", p.RootLevel.Name);
            // The empty folder holds only a .txt file and gets no sublevel, leaving bad and sub.
            Assert.Equal(new[] { "bad", "sub" }, p.RootLevel.SubLevels.Cast<Level>().Select(l => l.Name).OrderBy(n => n));
            Assert.Equal(4, Level.GetAllModules(p.RootLevel).Count);
            Assert.Equal(Project.Mode.Standard, p.CurrentMode);
            // Risk is an int; every module of a new standard-mode project is expected between 0
            // and 2.
            Assert.All(Level.GetAllModules(p.RootLevel).Cast<CodeModule>(), m => Assert.InRange(m.Risk, 0, 2));
        }

        [Fact]
        public void Cancel_leaves_the_project_unchanged()
        {
            Project p = Empty();
            // An empty name is refused with a warning; then the wizard is cancelled.
            _dialogs.On<NewProjectWizard>(w => { Dialogs.Click(w, "btnOK"); Dialogs.Click(w, "btnCancel"); }).OnMessageBox(DialogResult.OK);
            Assert.False(Create(p, false));
            Assert.True(_dialogs.AllAnswered);
            Assert.Null(p.RootLevel);

            // Three hundred more files give the tokenizer enough work that a ProcessingScreen is
            // shown and its Cancel can be clicked.
            for (int i = 0; i < 300; i++) _tree.Write("many/f" + i + ".c", "int f" + i + "(void)\n{\n\treturn " + i + ";\n}\n");
            _dialogs.OnNewProject("Demo", _tree.Dir).On<ProcessingScreen>(s => Dialogs.Click(s, "btnCancel"));
            Assert.False(Create(p, false));
            // A cancelled run leaves RootLevel null, the same as the cancelled wizard above.
            Assert.Null(p.RootLevel);
        }

        [Fact]
        public void Saved_project_opens_with_its_tree_mode_and_cycle()
        {
            Project p = Created();
            AnswerTwoYears();
            // The cycle and the mode are changed before saving, so the file must carry both
            // TwoYear and ErrorTrend.
            Assert.True(p.DisplayProjectSettings(p));
            p.ChangeModeToErrorTrend();
            Assert.True(p.Save(Work("demo.pre"), Work("code.zip")));
            // No file may be created in /sys: the failure is reported.
            _dialogs.OnMessageBox(DialogResult.OK);
            // Save reports failure through its return value and a message box instead of throwing.
            Assert.False(p.Save("/sys/demo.pre", Work("code.zip")));
            Assert.Equal("Project File Could Not Be Saved", _dialogs.MessageBoxes[0]);

            Project opened = Empty();
            Assert.True(opened.OpenProject(Work("demo.pre"), Point.Empty, new Size(800, 600)));
            Assert.Equal(Project.Mode.ErrorTrend, opened.CurrentMode);
            Assert.Equal(ErrorTrendThreshold.DevelopmentCycles.TwoYear, opened.DevelopmentCycle);
            // Name and risk are joined per module and compared in tree order, so the reopened tree
            // must match in order and rating.
            Assert.Equal(Level.GetAllModules(p.RootLevel).Cast<CodeModule>().Select(m => m.Name + m.Risk),
                Level.GetAllModules(opened.RootLevel).Cast<CodeModule>().Select(m => m.Name + m.Risk));

            // A file that is not a zip and a path that does not exist both make OpenProject return
            // false.
            File.WriteAllText(Work("bad.pre"), "not a zip");
            Assert.False(opened.OpenProject(Work("bad.pre"), Point.Empty, new Size(800, 600)));
            Assert.False(opened.OpenProject(Work("missing.pre"), Point.Empty, new Size(800, 600)));
            Assert.False(opened.OpenCancelled);
            // The failed opens keep the mode loaded from demo.pre.
            Assert.Equal(Project.Mode.ErrorTrend, opened.CurrentMode);
        }

        [Fact]
        public void Update_rescans_and_keeps_error_history()
        {
            Project p = Created();
            // An error is recorded on add before the rescan, and a new file sub/c.c appears in the
            // folder.
            TestTree.Mod(p.RootLevel, "add(int a, int b)").AddError(new Error(DateTime.Today));
            _tree.Write("sub/c.c", "int extra(void)\n{\n\treturn 0;\n}\n");
            _dialogs.On<UpdateProjectWizard>(w => { Dialogs.SetText(w, "tbSource", _tree.Dir); Dialogs.Click(w, "btnOK"); });
            Assert.True(p.UpdateProject(false, _tree.Dir, Point.Empty, new Size(800, 600), Printer, Page));
            CodeModule add = TestTree.Mod(p.RootLevel, "add(int a, int b)");
            // The module that still exists keeps its error after the rescan, while the new
            // extra(void) starts with none.
            Assert.Single(add.Errors);
            Assert.Empty(TestTree.Mod(p.RootLevel, "extra(void)").Errors);
            // An update marks the learned heuristic thresholds invalid, yet ErrorTrend mode can
            // still be entered.
            Assert.False(p.HeuristicModeValid);
            Assert.Equal(1, TestTree.Val(add.Metrics, MetricConstants.NumberOfErrors));
            // The count is recomputed on the module and on the root: 1 in both.
            Assert.Equal(1, TestTree.Val(p.RootLevel.Metrics, MetricConstants.NumberOfErrors));
            Assert.True(p.ChangeModeToErrorTrend());
        }

        [Theory]
        [InlineData("rbReplaceData", 1)]
        [InlineData("rbMergeData", 2)]
        public void Error_import_replaces_or_merges_shows_skipped_rows_and_a_failed_one_keeps_them(string mode, int errors)
        {
            Project p = Created();
            CodeModule add = TestTree.Mod(p.RootLevel, "add(int a, int b)");
            add.AddError(new Error(new DateTime(2020, 1, 1)));
            // The first run, with OK and no data choice, writes a template CSV to the chosen path;
            // for this tree it has five rows.
            _dialogs.On<ErrorWizard>(w => Dialogs.Click(w, "btnOK")).OnFileDialog(Work("template.csv"));
            p.DisplayErrorScreen(Printer, Page);
            string[] rows = File.ReadAllLines(Work("template.csv"));
            Assert.Equal(5, rows.Length);

            // Only the row containing "add(" gets ",1,<today>" appended; the extra "junk" line
            // cannot be read and is listed as Malformed in the Details window.
            File.WriteAllLines(Work("filled.csv"), rows.Select(r => r.Contains("\"add(") ? r + ",1," + DateTime.Today.ToString("yyyy-MM-dd") : r).Concat(new[] { "junk" }));
            Action<ErrorWizard> choose = w => { ((RadioButton)w.Controls.Find(mode, true)[0]).Checked = true; Dialogs.Click(w, "btnOK"); };
            _dialogs.On(choose).OnFileDialog(Work("filled.csv")).OnDetails(_details);
            Assert.True(p.DisplayErrorScreen(Printer, Page));
            Assert.Equal(errors, add.Errors.Length);
            Assert.Contains("Malformed", (string)_details[0]);

            // A file held open elsewhere cannot be read; the import fails and the history stays.
            using (new FileStream(Work("filled.csv"), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // OK answers the message box the failed read raises.
                _dialogs.On(choose).OnFileDialog(Work("filled.csv")).OnMessageBox(DialogResult.OK);
                Assert.False(p.DisplayErrorScreen(Printer, Page));
            }
            // The count is unchanged from before the failed import.
            Assert.Equal(errors, add.Errors.Length);
        }

        [Fact]
        public void Modes_rate_the_tree_with_their_thresholds()
        {
            Project p = Created();
            CodeModule loop = TestTree.Mod(p.RootLevel, "loop(int n)");
            // An error dated 100 days ago; UpdateErrorStats recomputes the windows so error-trend
            // rating sees it.
            loop.AddError(new Error(DateTime.Today.AddDays(-100)));
            p.UpdateErrorStats();

            // A cancelled first run of the learner leaves the mode as it was.
            _dialogs.On<HeuristicsWizard>(w => Dialogs.Click(w, "btnOK")).On<ProgressScreen>(s => Dialogs.Click(s, "btnCancel"));
            Assert.False(p.ChangeModeToHeuristics());
            Assert.Equal(Project.Mode.Standard, p.CurrentMode);

            // Effort level 100 is set before OK; this run is left to finish, so the mode changes.
            _dialogs.On<HeuristicsWizard>(w => { ((NumericUpDown)w.Controls.Find("nudEffortLevel", true)[0]).Value = 100; Dialogs.Click(w, "btnOK"); });
            Assert.True(p.ChangeModeToHeuristics());
            Assert.Equal(Project.Mode.Heuristic, p.CurrentMode);
            Assert.True(p.HeuristicModeValid);
            Assert.NotEmpty(p.HeuristicThresholds);

            Assert.True(p.ChangeModeToErrorTrend());
            // One error at 100 days rates Low under the one-year cycle, then Medium once the
            // settings switch to two years, because the settings dialog rerates the tree at once.
            Assert.Equal((int)RiskLevels.RiskLevel.Low, loop.Risk);
            AnswerTwoYears();
            Assert.True(p.DisplayProjectSettings(p));
            Assert.Equal((int)RiskLevels.RiskLevel.Medium, loop.Risk);

            Assert.True(p.ChangeModeToStandard());
            Assert.Equal(Project.Mode.Standard, p.CurrentMode);
        }

        [Fact]
        public void Reports_fill_the_details_window()
        {
            Project p = Created();
            CodeModule add = TestTree.Mod(p.RootLevel, "add(int a, int b)");
            // Five handlers, one per report call below, filling _details indexes 0 to 4 in call
            // order.
            _dialogs.OnDetails(_details).OnDetails(_details).OnDetails(_details).OnDetails(_details).OnDetails(_details);
            p.DisplayProjectReport(Printer, Page, ProductLine.Products.Lite);
            p.DisplayProjectReport(Printer, Page, ProductLine.Products.Pro);
            p.DisplayLevelReport(TestTree.Sub(p.RootLevel, "sub"), Printer, Page, ProductLine.Products.Lite);
            p.DisplayModuleReport(add, Printer, Page, ProductLine.Products.Lite);
            p.DisplayModuleData(add, Work("code.zip"), Printer, Page);

            Assert.StartsWith("Project Name: Demo", (string)_details[0]);
            // The Lite project report has no error count; the Pro one shows it as 0.
            Assert.DoesNotContain(MetricConstants.NumberOfErrors, (string)_details[0]);
            Assert.Contains(MetricConstants.NumberOfErrors + ": 0", (string)_details[1]);
            Assert.Contains("Level Name: sub", (string)_details[2]);
            Assert.Contains("Risk Level: Low", (string)_details[3]);
            Assert.Contains("** = High Risk", (string)_details[3]);
            // The module data window shows the name line then the body as in a.c; carriage returns
            // are removed so either line ending compares equal.
            Assert.Equal("add(int a, int b)\n" + TestTree.AddBody, ((string)_details[4]).Replace("\r", ""));
        }

        /// <summary>Printing needs the PDF printer that .ci/printer.sh sets up; pages land in ~/PDF.</summary>
        [Fact]
        public void Details_saves_copies_and_prints_its_text()
        {
            Project p = Created();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
            // Set one second back so a PDF written during the test still counts if its timestamp
            // is rounded down.
            DateTime start = DateTime.Now.AddSeconds(-1);
            _dialogs.On<Details>(d =>
            {
                // Item 1 copies the text to the clipboard, item 0 saves it through the file
                // dialog, and the last two clicks lead to the printing that OnPrint answers.
                d.Menu.MenuItems[1].PerformClick();
                _details.Add(Clipboard.GetText());
                d.Menu.MenuItems[0].PerformClick();
                d.Menu.MenuItems[2].PerformClick();
                d.Menu.MenuItems[3].PerformClick();
            }).OnFileDialog(Work("report.txt")).OnPrint();
            p.DisplayProjectReport(Printer, Page, ProductLine.Products.Lite);
            Assert.True(_dialogs.AllAnswered);
            string[] saved = File.ReadAllLines(Work("report.txt"));
            Assert.Equal("Project Name: Demo", saved[0]);
            // The copied text equals the saved lines joined by the platform newline with one
            // trailing newline.
            Assert.Equal(string.Join(Environment.NewLine, saved) + Environment.NewLine, (string)_details[0]);

            // Once the print queue is empty, the job's PDF is complete.
            string[] pdfs = new string[0];
            // Polls up to 100 times at 100 ms, about ten seconds, while no new PDF is found or
            // lpstat -o still lists jobs.
            for (int i = 0; i < 100 && (pdfs.Length == 0 || Run("lpstat", "-o").Length > 0); i++)
            {
                System.Threading.Thread.Sleep(100);
                pdfs = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Where(f => File.GetLastWriteTime(f) >= start).ToArray() : pdfs;
            }
            // With "-" as output, pdftotext writes the text to standard output, which Run returns.
            string printed = string.Concat(pdfs.Select(f => Run("pdftotext", "\"" + f + "\" -")));
            // Deleted so the PDF folder does not fill up across runs.
            foreach (string pdf in pdfs) File.Delete(pdf);
            Assert.Contains("Project Name: Demo", printed);
        }

        static string Run(string file, string args)
        {
            // Shell execute is off so output can be redirected; only standard output is read and
            // returned.
            using (System.Diagnostics.Process run = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                // Reading to the end before WaitForExit keeps a full output pipe from stalling the
                // child process.
                string output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void Exports_write_csv_and_excel_files()
        {
            Project p = Created();
            // Read from the work folder; the export methods take their settings from it.
            Configuration config = new Configuration(_work, ProductLine.Products.Lite);
            Assert.True(config.GetConfigurationData());
            Level sub = TestTree.Sub(p.RootLevel, "sub");
            p.ExportAllModulesToCSV(config, Work("m.csv"));
            p.ExportAllLevelsToCSV(config, Work("l.csv"));
            p.ExportModuleListViewToCSV(config, Work("ml.csv"), sub, true, true, true);
            p.ExportLevelListViewToCSV(config, Work("ll.csv"), p.RootLevel);
            p.ExportAllModulesToExcel(config, Work("m.xls"));
            p.ExportAllLevelsToExcel(config, Work("l.xls"));
            p.ExportModuleListViewToExcel(config, Work("ml.xls"), sub, true, true, true);
            p.ExportLevelListViewToExcel(config, Work("ll.xls"), p.RootLevel);

            Assert.Equal(5, File.ReadAllLines(Work("m.csv")).Length);
            Assert.Equal(3, File.ReadAllLines(Work("ml.csv")).Length);
            Assert.StartsWith("Project,Level 1,Level 2,", File.ReadAllLines(Work("l.csv"))[0]);
            Assert.StartsWith(MetricConstants.LevelName, File.ReadAllLines(Work("ll.csv"))[0]);
            foreach (string x in new[] { "m.xls", "l.xls", "ml.xls", "ll.xls" })
            {
                // The Excel exports are SpreadsheetML, recognised by that namespace.
                Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", File.ReadAllText(Work(x)));
            }
        }
    }
}
