/*
 * Tests WriteCSV exports and ReadCSV imports against the tree from TestTree.Sample. It covers
 * level and module exports, a module list filtered by risk, and an error template that is written,
 * filled in by hand and read back into the modules, with bad rows landing in Skipped or NotFound.
 * Each instance writes one temp file with a GUID name and deletes it in Dispose.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using PredBase.Classes;
using PredBase.DataCommunications;
using Xunit;

namespace Predictive.Tests
{
    public class CsvTests : IDisposable
    {
        readonly string _file = Path.Combine(Path.GetTempPath(), "pt" + Guid.NewGuid().ToString("N") + ".csv");
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own tree and file, and
        /// errors imported in one test never reach another.
        /// </summary>
        readonly Level _root = TestTree.Sample();

        public void Dispose() { File.Delete(_file); }

        static ArrayList Cols(params string[] c) { return new ArrayList(c); }

        [Fact]
        public void Exports_write_levels_and_modules()
        {
            WriteCSV w = new WriteCSV(_file);
            Assert.True(w.ExportLevels(Cols(MetricConstants.LNumberOfModules, MetricConstants.LevelName, MetricConstants.ModuleName, MetricConstants.LTotalHighModules), _root));
            Assert.Equal(new[] { "Project,Level 1,Level 2,Number Of Modules,Total Number of High Risk Modules",
                "P,-,-,4,1", "P,A,-,3,1", "P,A,A1,1,0", "P,B,-,-,0" }, File.ReadAllLines(_file));

            // The same writer is reused and each export replaces the file, so each assertion sees
            // only the latest export.
            Assert.True(w.ExportLevelListView(Cols(MetricConstants.LevelName, MetricConstants.LNumberOfModules), _root));
            Assert.Equal(new[] { "Level Name,Number Of Modules", "A,3", "B,-" }, File.ReadAllLines(_file));

            Assert.True(w.ExportModules(Cols(MetricConstants.ModuleName, MetricConstants.Filename, MetricConstants.LevelPath,
                MetricConstants.CyclomaticComplexity, MetricConstants.Effort), _root));
            // Module exports quote text fields, which keeps the comma inside "me(int a, int b)"
            // within one field.
            Assert.Equal(new[] { "Module Name,Filename,Level Path,Cyclomatic Complexity,Effort",
                "\"hi\",\"m.c\",\"/A/\",50,-", "\"lo\",\"m.c\",\"/A/\",2,-",
                "\"me(int a, int b)\",\"m.c\",\"/A/A1/\",30,-", "\"idle\",\"m.c\",\"/B/\",1,-" }, File.ReadAllLines(_file));
        }

        [Theory]
        [InlineData(true, false, false, "hi")]
        [InlineData(false, true, false, "me(int a, int b)")]
        [InlineData(false, false, true, "lo|idle")]
        public void Module_list_keeps_only_the_chosen_risks(bool high, bool medium, bool low, string names)
        {
            CodeModule[] mods = (CodeModule[])Level.GetAllModules(_root).ToArray(typeof(CodeModule));
            Assert.True(new WriteCSV(_file, high, medium, low).ExportModuleListView(Cols(MetricConstants.ModuleName), "x", mods));
            // The header is dropped, quotes are trimmed and the names are joined with '|', so
            // "lo|idle" means both low-risk modules in file order.
            Assert.Equal(names, string.Join("|", File.ReadAllLines(_file).Skip(1).Select(l => l.Trim('"'))));
        }

        [Fact]
        public void Filled_error_template_adds_errors_and_lists_bad_rows()
        {
            Assert.True(new WriteCSV(_file).WriteErrorImport(_root));
            string[] l = File.ReadAllLines(_file);
            Assert.Equal(new[] { "Level Path,File Name,Module Name,Number Of Errors,Date", "/A/,m.c,\"hi\"", "/A/,m.c,\"lo\"",
                "/A/A1/,m.c,\"me(int a, int b)\"", "/B/,m.c,\"idle\"" }, l);
            // Row 2 gives hi two errors on one date and row 3 has a count that is not a number.
            // Row 4 has a bad date, then a valid second pair, and only that pair is applied. Row 5
            // stays unfilled, row 6 names no module in the tree, and row 7 is not CSV.
            File.WriteAllLines(_file, new[] { l[0], l[1] + ",2,2024-01-05", l[2] + ",x,2024-01-05",
                l[3] + ",1,someday,1,2024-02-01", l[4], "/Z/,m.c,\"ghost\",1,2024-01-05", "junk" });

            ReadCSV r = new ReadCSV(_file, _root);
            r.MyThreadedFunction();
            Assert.True(r.Success);
            Assert.Equal(new[] { new DateTime(2024, 1, 5), new DateTime(2024, 1, 5) }, TestTree.Mod(_root, "hi").Errors.Select(e => e.Date));
            Assert.Empty(TestTree.Mod(_root, "lo").Errors);
            Assert.Equal(new DateTime(2024, 2, 1), Assert.Single(TestTree.Mod(_root, "me(int a, int b)").Errors).Date);
            Assert.Equal(new[] { "Line 3, Column 3: Invalid Error Number", "Line 4, Column 3: Invalid Date", "Line 7: Malformed String" },
                r.Skipped);
            Assert.Equal(new[] { "/Z/,m.c,\"ghost\",1,2024-01-05" }, r.NotFound);
            Assert.Equal(100, r.PercentComplete);
        }

        [Fact]
        public void Rows_with_empty_or_unclosed_fields_are_read_in_place()
        {
            // Row 2's module field is empty and row 3's quote never closes, so both are skipped
            // whole. Row 4's first pair has an empty count, yet only its second pair, 2 errors on
            // 2024-02-01, reaches hi, and the empty field puts nothing in Skipped.
            File.WriteAllLines(_file, new[] { "Level Path,File Name,Module Name,Number Of Errors,Date", "/A/,m.c,",
                "/A/,m.c,\"lo,1,2024-01-05", "/A/,m.c,\"hi\",,2024-01-05,2,2024-02-01" });
            ReadCSV r = new ReadCSV(_file, _root);
            r.MyThreadedFunction();
            Assert.Equal(new[] { new DateTime(2024, 2, 1), new DateTime(2024, 2, 1) }, TestTree.Mod(_root, "hi").Errors.Select(e => e.Date));
            Assert.Empty(TestTree.Mod(_root, "lo").Errors);
            Assert.Equal(new[] { "Line 2: Malformed String", "Line 3: Malformed String" }, r.Skipped);
        }
    }
}
