using System;
using System.Collections;
using System.IO;
using PredBase.Classes;
using PredBase.Tokenizer;

namespace Predictive.Tests
{
    /// <summary>A small C tree in a temp folder, tokenized by MainTokenizer; deleted on Dispose.</summary>
    public sealed class TestTree : IDisposable
    {
        public const string AddBody = "{\n\t// sum\n\treturn a + b;\n}";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pt" + Guid.NewGuid().ToString("N"));
        public readonly string Zip;
        public readonly MainTokenizer Tokenizer;

        public Level Root { get { return Tokenizer.Levels; } }

        public TestTree()
        {
            Zip = Dir + ".zip";
            Write("sub/a.c", "int add(int a, int b)\n" + AddBody + "\n\nvoid f(void){ /* nothing */ }\n");
            Write("sub/deeper/b.cpp", "int loop(int n)\n{\n\tint s = 0;\n\tfor (int i = 0; i < n; i++)\n\t{\n"
                + "\t\tif (i > 1 && s < 9) s = g(s);\n\t}\n\treturn s;\n}\n");
            Write("bad/broken.c", "int ok(void)\n{\n\treturn 1;\n}\nint cut(void)\n{\n\t/* never closed\n");
            Write("empty/notes.txt", "void x(void) { }\n");
            Tokenizer = new MainTokenizer("P", Dir, Zip);
            Tokenizer.Process();
        }

        public void Write(string rel, string text)
        {
            string path = Path.Combine(Dir, rel);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
            File.Delete(Zip);
        }

        public static Level Sub(Level l, string name)
        {
            foreach (Level s in l.SubLevels) if (s.Name == name) return s;
            throw new ArgumentException(name);
        }

        public static CodeModule Mod(Level l, string name)
        {
            foreach (CodeModule m in Level.GetAllModules(l)) if (m.Name == name) return m;
            throw new ArgumentException(name);
        }

        /// <summary>Value of the first metric with this name, NaN when there is none.</summary>
        public static double Val(ArrayList metrics, string name)
        {
            foreach (Metric m in metrics) if (m.Name == name) return m.MetricValue;
            return double.NaN;
        }

        /// <summary>A hand-made module in C:\src\m.c with the given metric name/value pairs.</summary>
        public static CodeModule Module(string name, string levelPath, params object[] metrics)
        {
            CodeModule m = new CodeModule(name, "C:\\src\\m.c", 0, levelPath);
            for (int i = 0; i < metrics.Length; i += 2) m.AddMetric((string)metrics[i], Convert.ToDouble(metrics[i + 1]));
            return m;
        }

        /// <summary>
        /// P{A{hi (VG 50), lo (VG 2), A1{me(int a, int b) (VG 30)}}, B{idle (VG 1)}} with module
        /// counts on P, A and A1, rated with the default thresholds: hi High, me Medium, others Low.
        /// </summary>
        public static Level Sample()
        {
            string vg = MetricConstants.CyclomaticComplexity, n = MetricConstants.LNumberOfModules;
            Level p = new Level(0, "P", "C:\\P", ""), a = new Level(1, "A", "C:\\P\\A", "/");
            Level a1 = new Level(2, "A1", "C:\\P\\A\\A1", "/A/"), b = new Level(1, "B", "C:\\P\\B", "/");
            p.AddSubLevel(a); a.AddSubLevel(a1); p.AddSubLevel(b);
            a.AddModule(Module("hi", "/A/", vg, 50));
            a.AddModule(Module("lo", "/A/", vg, 2));
            a1.AddModule(Module("me(int a, int b)", "/A/A1/", vg, 30));
            b.AddModule(Module("idle", "/B/", vg, 1));
            p.AddMetric(n, 4); a.AddMetric(n, 3); a1.AddMetric(n, 1);
            p.CalculateRisk(DefaultThresholds.ModuleThresholds);
            return p;
        }
    }
}
