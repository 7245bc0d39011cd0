/*
 * Checks the C tokenizer at three depths: a whole directory run through TestTree, which yields
 * levels, modules, metrics, subtree totals, a zip of module code and a per-file error list;
 * FileParser alone on source written to a temporary file; and ModuleParser alone on a single
 * function body. The directory test reads every expected value from the built tree, while the
 * theories feed small inline sources and compare one module list, exception message or metric
 * each.
 */
using System;
using System.IO;
using System.Linq;
using PredBase.Classes;
using PredBase.DataCommunications;
using PredBase.Exceptions;
using PredBase.Tokenizer;
using PredBase.Tokenizer.CTokenizer;
using Xunit;

namespace Predictive.Tests
{
    public class TokenizerTests
    {
        [Fact]
        public void Process_builds_levels_modules_totals_code_zip_and_errors()
        {
            using (TestTree t = new TestTree())
            {
                Level root = t.Root;
                // empty/ holds no .c/.cpp file, so it gets no level
                Assert.Equal(new[] { "bad", "sub" }, root.SubLevels.Cast<Level>().Select(l => l.Name).OrderBy(n => n));
                Level sub = TestTree.Sub(root, "sub"), deeper = TestTree.Sub(sub, "deeper");
                Assert.Equal(new[] { 1, 2 }, new[] { sub.Id, deeper.Id });
                // The deeper level's path is expected to be its parent's path, "/sub/", and not to
                // include its own name.
                Assert.Equal("/sub/", deeper.LevelPath);
                Assert.Equal(new[] { "add(int a, int b)", "f(void)" }, sub.Modules.Cast<CodeModule>().Select(m => m.Name));

                CodeModule add = TestTree.Mod(root, "add(int a, int b)"), loop = TestTree.Mod(root, "loop(int n)");
                Assert.Equal("/sub/", add.LevelPath);
                Assert.Equal(3, TestTree.Val(add.Metrics, MetricConstants.Loc));
                Assert.Equal(1, TestTree.Val(add.Metrics, MetricConstants.CLoc));
                Assert.Equal(4, TestTree.Val(add.Metrics, MetricConstants.CChars));
                Assert.Equal(1.0 / 3, TestTree.Val(add.Metrics, MetricConstants.RCLocToLoc), 9);
                Assert.Equal(4, TestTree.Val(add.Metrics, MetricConstants.UniqueOperators));
                Assert.Equal(2, TestTree.Val(add.Metrics, MetricConstants.TotalOperands));
                // Volume 6·log2 6 fits Halstead's length times log2 of vocabulary with six tokens
                // over six distinct ones, and Level 0.5 is the inverse of Difficulty 2.
                Assert.Equal(6 * Math.Log(6, 2), TestTree.Val(add.Metrics, MetricConstants.Volume), 9);
                Assert.Equal(0.5, TestTree.Val(add.Metrics, MetricConstants.Level));
                Assert.Equal(2, TestTree.Val(add.Metrics, MetricConstants.Difficulty));
                Assert.Equal(4, TestTree.Val(loop.Metrics, MetricConstants.CyclomaticComplexity));
                Assert.Equal(1, TestTree.Val(loop.Metrics, MetricConstants.ExternalCalls));
                Assert.Equal(0, TestTree.Val(TestTree.Mod(root, "f(void)").Metrics, MetricConstants.RCLocToLoc));

                // every level holds the totals of its whole subtree
                Assert.Equal(new double[] { 3, 1, 10, 6, 1 }, Totals(sub));
                // Totals roll up through the subtree: sub counts its own 2 modules plus 1 in
                // deeper, so 3; root adds ok(void) from bad for 4, and counts bad, sub and deeper
                // as 3 sublevels.
                Assert.Equal(new double[] { 4, 3, 12, 7, 1 }, Totals(root));

                ReadZip zip = new ReadZip(t.Zip);
                Assert.Equal(TestTree.AddBody, zip.ReadCodeFile(add.CodeFile));
                // Four modules give four distinct CodeFile entries, so each module is expected to
                // have its own file in the zip.
                Assert.Equal(4, Level.GetAllModules(root).Cast<CodeModule>().Select(m => m.CodeFile).Distinct().Count());

                // the file ending inside a comment is reported; the module before the fault is kept
                TokenizerError e = Assert.Single(t.Tokenizer.Errors.Cast<TokenizerError>());
                Assert.EndsWith("broken.c", e.Filename);
                Assert.Contains("multi-line comment", e.SpecificError);
                Assert.Contains("Line Number: 7", e.SpecificError);
                Assert.Equal("ok(void)", Assert.Single(TestTree.Sub(root, "bad").Modules.Cast<CodeModule>()).Name);
                // PercentDone still reaches 100 after a file has failed.
                Assert.Equal(100, t.Tokenizer.PercentDone);
            }
        }

        /// <summary>
        /// Reads the five level totals in the same order as the expected arrays above.
        /// </summary>
        static double[] Totals(Level l)
        {
            return new[] { MetricConstants.LNumberOfModules, MetricConstants.LNumberOfSubLevels, MetricConstants.LTotalLinesOfCode,
                MetricConstants.LTotalVg, MetricConstants.LTotalExtCalls }.Select(n => TestTree.Val(l.Metrics, n)).ToArray();
        }

        /// <summary>
        /// The temp file is deleted in finally, even when ParseFile throws, and ModuleList is read
        /// only after deletion, so the results must already be in memory.
        /// </summary>
        static FileParser Parse(string source)
        {
            string f = Path.GetTempFileName();
            try
            {
                File.WriteAllText(f, source);
                FileParser p = new FileParser(new FileInfo(f));
                p.ParseFile();
                return p;
            }
            finally { File.Delete(f); }
        }

        [Theory]
        [InlineData("int p(int);\nint x = f(3);\nint q(int a) { if (g(a)) { } }", "q(int a)")]
        [InlineData("Foo::Foo(int a) : m(a), s(\"{\") { x(); }", "Foo::Foo(int a)")]
        [InlineData("void s(void) { char *t = \"}\"; char c = '}'; }\nint n(void) { }", "s(void)|n(void)")]
        [InlineData("#pragma once\nFoo::~Foo() { }\nint *ptr(void) { }", "Foo::~Foo()|ptr(void)")]
        [InlineData("void fp(int (*cb)(int),\n\t  int n) { }", "fp(int (*cb)(int), int n)")]
        public void ParseFile_finds_function_definitions(string source, string names)
        {
            Assert.Equal(names, string.Join("|", Parse(source).ModuleList.Cast<ModuleInfo>().Select(m => m.Name)));
        }

        /// <summary>
        /// Each unterminated construct throws EOFException whose message names the stage that ran
        /// out of input.
        /// </summary>
        [Theory]
        [InlineData("int u(void) {\n", "retrieving module data")]
        [InlineData("int v(void) { char *s = \"abc\n", "inside quotation")]
        [InlineData("int v(void) { char c = 'a\n", "inside literal")]
        [InlineData("int w(int a\n", "parameter list")]
        [InlineData("#pragma once", "removing pragma")]
        public void ParseFile_throws_EOFException_for_unterminated_input(string source, string message)
        {
            Assert.Contains(message, Assert.Throws<EOFException>(() => Parse(source)).Message);
        }

        const string Switch = "{\n switch (x) {\n case 1: break;\n case 2: goto e;\n }\n while (x || y) x--;\n if (a || b && c) x++;\n}";

        [Theory]
        [InlineData(Switch, "Cyclomatic Complexity", 7)]
        [InlineData(Switch, "Structural Complexity", 2)]
        [InlineData("{ if (x) return(1); return 2; }", "Multiple Returns", 1)]
        [InlineData("{\n/* a\n b */\n}", "Lines Of Comment", 2)]
        [InlineData("{\n/* a\n b */\n}", "Characters Of Comment", 6)]
        [InlineData("{\n/* a *\n b */\n}", "Lines Of Comment", 2)]
        [InlineData("{\n/* a *b **/\n}", "Characters Of Comment", 7)]
        [InlineData("{ /* a **/ if (x) y = 1; }", "Cyclomatic Complexity", 2)]
        [InlineData("{ /***/ y = 1; }", "Total Operands", 2)]
        [InlineData("{ s = \"a\\\"b\"; if (x) y = 1; }", "Cyclomatic Complexity", 2)]
        [InlineData("{ c = '\"'; if (x) y = 1; }", "Cyclomatic Complexity", 2)]
        [InlineData("{ s = \"a\\\"b\"; x = y; }", "Total Operands", 4)]
        [InlineData("{ c = '\\\"'; x = y; }", "Total Operands", 4)]
        [InlineData("{ x = a/b; }", "Unique Operands", 3)]
        [InlineData("{ x = a/b; }", "Total Operators", 4)]
        [InlineData("{ x /= 2; }", "Unique Operands", 2)]
        [InlineData("{ x = a /", "Total Operands", 2)]
        [InlineData("{ x; /* a *", "Total Operands", 1)]
        [InlineData("{ x(); }", "Effort", 0)]
        [InlineData("{ }", "Ratio Of Comment To Code", 0)]
        public void ModuleParser_metric(string body, string metric, double expected)
        {
            // Metrics are looked up by their display name, as each theory row supplies.
            CodeModule m = new ModuleParser(new ModuleInfo("m", body, "C:\\m.c")).Process(0, "/");
            Assert.Equal(expected, TestTree.Val(m.Metrics, metric));
        }
    }
}
