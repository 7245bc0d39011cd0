/*
 * Round-trips a project through the zipped project file: WriteXml builds the project XML from a
 * level tree, WriteZip stores it and then appends the source archive, and ReadZip with ReadXml
 * reads both back. SameLevel and SameMetrics then compare the trees recursively, item by item in
 * order. Further tests check that appending a truncated archive throws and lets go of the file,
 * and that damaged XML is reported through hadError instead of being thrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using PredBase.Classes;
using PredBase.DataCommunications;
using Xunit;
using C = PredBase.Classes.MetricRange.Comparator;

namespace Predictive.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void Project_saved_to_zip_reads_back_the_same()
        {
            using (TestTree t = new TestTree())
            {
                Level root = t.Root;
                CodeModule add = TestTree.Mod(root, "add(int a, int b)");
                // Two errors, one on a leap day, check that error dates round-trip exactly.
                add.AddError(new Error(DateTime.Today.AddDays(-3)));
                add.AddError(new Error(new DateTime(2020, 2, 29)));
                add.IgnoreTag = true;
                TestTree.Sub(root, "bad").IgnoreTag = true;
                // Statistics and risk are computed before writing, so the saved metrics are the
                // computed ones.
                root.CalculateErrorStats();
                root.CalculateRisk(DefaultThresholds.ModuleThresholds);
                // One threshold has a one-sided range and the other has two ranges with fractional
                // bounds, so Describe can check every range field after reading back.
                Threshold[] th = {
                    new Threshold(MetricConstants.Volume, new MetricRange(C.gte, 12.5), RiskLevels.RiskLevel.High),
                    new Threshold(MetricConstants.Loc, new[] { new MetricRange(C.gt, C.lte, 1.5, 10), new MetricRange(C.lt, 0.25) },
                        RiskLevels.RiskLevel.Medium) };
                DateTime run = new DateTime(2024, 3, 15);
                string file = t.Dir + ".proj";
                try
                {
                    WriteZip w = new WriteZip(file);
                    // Read back, mode 2, true and run return unchanged, while TwoYear comes back
                    // as DevelopmentCycle 1.
                    w.WriteProject(root.Name, WriteXml.Write(2, run, true, th, root, ErrorTrendThreshold.DevelopmentCycles.TwoYear));
                    // The XML is written first, then the code archive, then the zip is closed; the
                    // reads below need the finished file.
                    w.AppendCode(t.Zip);
                    w.CloseZip();

                    ReadXml r = new ReadXml(new ReadZip(file).ReadProject());
                    r.ReadProjectXml();
                    Assert.Equal(new object[] { 2, 1, true, run, 4 },
                        new object[] { r.CurrentMode, r.DevelopmentCycle, r.HeuristicModeValid, r.HeuristicLastRun, r.LevelsRead });
                    Assert.Equal(th.Select(Describe), r.HeuristicThresholds.Select(Describe));
                    SameLevel(root, r.RootLevel);
                    // The module's code is found in the project file through its CodeFile entry.
                    Assert.Equal(TestTree.AddBody, new ReadZip(file).ReadCodeFile(add.CodeFile));
                }
                finally { File.Delete(file); }
            }
        }

        [Fact]
        public void Appending_a_cut_short_source_archive_lets_go_of_it()
        {
            using (TestTree t = new TestTree())
            {
                // Keeping only the first 100 bytes leaves an archive that cannot be read to the
                // end.
                File.WriteAllBytes(t.Zip, File.ReadAllBytes(t.Zip).Take(100).ToArray());
                WriteZip w = new WriteZip(t.Dir + ".proj");
                Assert.ThrowsAny<Exception>(() => w.AppendCode(t.Zip));
                File.Delete(t.Dir + ".proj");
                // Opening the cut archive for writing afterwards checks that the failed append no
                // longer holds it.
                File.OpenWrite(t.Zip).Close();
            }
        }

        [Theory]
        [InlineData("<Project><Level><Name>P</Name>")]
        [InlineData("<Project />")]
        public void Damaged_project_xml_is_reported_in_hadError(string xml)
        {
            // OpenProject reads on a background thread and then checks hadError.
            ReadXml r = new ReadXml(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
            bool returned = false;
            // Exceptions are caught inside the thread because an unhandled one there would end the
            // test process; in that case returned stays false.
            Thread read = new Thread(delegate() { try { r.ReadProjectXml(); returned = true; } catch (Exception) { } });
            read.Start();
            read.Join();
            // The read must both return normally and set hadError.
            Assert.True(returned && r.hadError);
        }

        static string Describe(Threshold t)
        {
            // Every range field goes into the text, so a mismatch in any one of them fails the
            // comparison.
            return t.Name + " " + t.Risk + ": " + string.Join(" | ", t.MetricRanges.Select(r =>
                r.MyType + " " + r.GreaterComparison + " " + r.GreaterValue + " " + r.LesserComparison + " " + r.LesserValue));
        }

        static void SameMetrics(ArrayList expected, ArrayList actual)
        {
            // Names and values are compared separately, each in list order.
            Assert.Equal(expected.Cast<Metric>().Select(m => m.Name), actual.Cast<Metric>().Select(m => m.Name));
            Assert.Equal(expected.Cast<Metric>().Select(m => m.MetricValue), actual.Cast<Metric>().Select(m => m.MetricValue));
        }

        static void SameLevel(Level e, Level a)
        {
            Assert.Equal(new object[] { e.Name, e.Id, e.FilePath, e.LevelPath, e.IgnoreTag },
                new object[] { a.Name, a.Id, a.FilePath, a.LevelPath, a.IgnoreTag });
            SameMetrics(e.Metrics, a.Metrics);
            Assert.Equal(e.SubLevels.Count, a.SubLevels.Count);
            // Sub-levels are compared pairwise in order, recursing through the whole tree.
            for (int i = 0; i < e.SubLevels.Count; i++) SameLevel((Level)e.SubLevels[i], (Level)a.SubLevels[i]);
            Assert.Equal(e.Modules.Count, a.Modules.Count);
            for (int i = 0; i < e.Modules.Count; i++)
            {
                CodeModule em = (CodeModule)e.Modules[i], am = (CodeModule)a.Modules[i];
                Assert.Equal(new object[] { em.Name, em.FileName, em.CodeFile, em.LevelPath, em.IgnoreTag },
                    new object[] { am.Name, am.FileName, am.CodeFile, am.LevelPath, am.IgnoreTag });
                SameMetrics(em.Metrics, am.Metrics);
                // Errors are compared by date only, in list order.
                Assert.Equal(em.Errors.Select(x => x.Date), am.Errors.Select(x => x.Date));
            }
        }
    }
}
