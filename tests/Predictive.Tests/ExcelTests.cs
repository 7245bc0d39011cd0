/*
 * Tests WriteExcel by exporting the sample level tree to a SpreadsheetML file, loading it with
 * XmlDocument, and comparing each worksheet row by row. Sheet flattens each worksheet into strings
 * so one assertion can cover values, risk styles and number typing together. The tests cover four
 * exports appended to one workbook, renaming a sheet whose name is already taken, and an
 * unwritable path, where every export method returns false. Each test writes to its own temporary
 * file, which Dispose deletes.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using PredBase.Classes;
using PredBase.DataCommunications;
using Xunit;

namespace Predictive.Tests
{
    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// Elements and attributes (Name, StyleID, Type) are all in this namespace, so each
        /// GetAttribute call must pass it.
        /// </summary>
        const string Ss = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own file; format "N"
        /// gives 32 hex digits with no hyphens.
        /// </summary>
        readonly string _file = Path.Combine(Path.GetTempPath(), "pt" + Guid.NewGuid().ToString("N") + ".xml");
        readonly Level _root = TestTree.Sample();

        /// <summary>
        /// File.Delete does not throw when the file is missing, as in the unwritable-path test,
        /// which never creates it.
        /// </summary>
        public void Dispose() { File.Delete(_file); }

        static ArrayList Cols(params string[] c) { return new ArrayList(c); }

        /// <summary>Each row of a sheet as its cells joined by ",", a cell as text[@style][#] (# for Number).</summary>
        string[] Sheet(XmlDocument doc, int index, out string name)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", Ss);
            // index counts worksheets from 0 in document order.
            XmlElement sheet = (XmlElement)doc.SelectNodes("/ss:Workbook/ss:Worksheet", ns)[index];
            name = sheet.GetAttribute("Name", Ss);
            // A Number cell holding 50 with style High becomes "50@High#". A cell with no Data
            // element adds an empty field, which is why module rows end in "," where Effort has no
            // value.
            return sheet.SelectNodes("ss:Table/ss:Row", ns).Cast<XmlElement>().Select(row => string.Join(",",
                row.SelectNodes("ss:Cell", ns).Cast<XmlElement>().Select(c =>
                {
                    XmlElement d = (XmlElement)c.SelectSingleNode("ss:Data", ns);
                    string style = c.GetAttribute("StyleID", Ss);
                    return (d == null ? "" : d.InnerText) + (style == "" ? "" : "@" + style)
                        + (d != null && d.GetAttribute("Type", Ss) == "Number" ? "#" : "");
                }))).ToArray();
        }

        [Fact]
        public void Four_exports_write_sheets_with_values_and_risk_styles()
        {
            WriteExcel x = new WriteExcel(_file, true, false, true);
            // LevelName is requested second, but the sheet replaces it with the Project, Level 1
            // and Level 2 path columns ahead of the metrics.
            Assert.True(x.ExportLevels(Cols(MetricConstants.LNumberOfModules, MetricConstants.LevelName, MetricConstants.LTotalHighModules), _root));
            Assert.True(x.ExportLevelListView(Cols(MetricConstants.LevelName, MetricConstants.LNumberOfModules), _root));
            ArrayList modCols = Cols(MetricConstants.ModuleName, MetricConstants.Filename, MetricConstants.CyclomaticComplexity, MetricConstants.Effort);
            Assert.True(x.ExportModules(modCols, _root));
            Assert.True(x.ExportModuleListView(modCols, "a worksheet name longer than thirty",
                new[] { TestTree.Mod(_root, "me(int a, int b)"), TestTree.Mod(_root, "idle") }));

            XmlDocument doc = new XmlDocument();
            doc.Load(_file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", Ss);
            // The workbook has exactly three Interior styles, checked by their Color values in
            // document order.
            Assert.Equal("#FF99CC|#FFFF99|#339966", string.Join("|", doc.SelectNodes("//ss:Style/ss:Interior", ns)
                .Cast<XmlElement>().Select(e => e.GetAttribute("Color", Ss))));
            string name;
            // Only the deepest name on each path carries the risk style. Unused depth cells and
            // missing values are written as the text "-", so they have no "#".
            Assert.Equal(new[] { "Project@Bold,Level 1@Bold,Level 2@Bold,Number Of Modules@Bold,Total Number of High Risk Modules@Bold",
                "P@High,-,-,4#,1#", "P,A@High,-,3#,1#", "P,A,A1@Medium,1#,0#", "P,B@Low,-,-,0#" }, Sheet(doc, 0, out name));
            Assert.Equal("P", name);
            // The level list view lists only the root's direct sub-levels A and B, not A1 and not
            // the root.
            Assert.Equal(new[] { "Level Name@Bold,Number Of Modules@Bold", "A@High,3#", "B@Low,-" }, Sheet(doc, 1, out name));
            string header = "Module Name@Bold,Filename@Bold,Cyclomatic Complexity@Bold,Effort@Bold";
            Assert.Equal(new[] { header, "hi@High,m.c,50@High#,", "lo@Low,m.c,2@Low#,", "idle@Low,m.c,1@Low#," }, Sheet(doc, 2, out name));
            Assert.Equal(new[] { header, "idle@Low,m.c,1@Low#," }, Sheet(doc, 3, out name));
            // The 35-character name is cut to its first 30 characters.
            Assert.Equal("a worksheet name longer than t", name);
        }

        [Fact]
        public void Levels_after_modules_get_their_own_sheet_with_values_under_their_headings()
        {
            WriteExcel x = new WriteExcel(_file);
            Assert.True(x.ExportModules(Cols(MetricConstants.ModuleName), _root));
            // The module columns ModuleName and Filename are not in this level sheet; only Number
            // Of Modules appears after the path columns.
            Assert.True(x.ExportLevels(Cols(MetricConstants.ModuleName, MetricConstants.Filename, MetricConstants.LNumberOfModules), _root));
            XmlDocument doc = new XmlDocument();
            doc.Load(_file);
            string name;
            Sheet(doc, 0, out name);
            Assert.Equal("P", name);
            Assert.Equal(new[] { "Project@Bold,Level 1@Bold,Level 2@Bold,Number Of Modules@Bold",
                "P@High,-,-,4#", "P,A@High,-,3#", "P,A,A1@Medium,1#", "P,B@Low,-,-" }, Sheet(doc, 1, out name));
            // The level sheet would take the root's name, which sheet 0 already uses, so " (2)" is
            // appended.
            Assert.Equal("P (2)", name);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void Export_to_an_unwritable_path_returns_false(int export)
        {
            // _file is never made a directory, so creating a file below it fails.
            WriteExcel x = new WriteExcel(Path.Combine(_file, "no", "book.xml"));
            ArrayList cols = Cols(MetricConstants.CyclomaticComplexity);
            bool ok = export == 0 ? x.ExportLevels(cols, _root) : export == 1 ? x.ExportLevelListView(cols, _root)
                : export == 2 ? x.ExportModules(cols, _root) : x.ExportModuleListView(cols, "s", new CodeModule[0]);
            Assert.False(ok);
        }
    }
}
