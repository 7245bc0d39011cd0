/*
 * Tests RockyLearner's threshold search, ThresholdMetrics scoring and Query filtering against a
 * 14-module tree from Tree. Each test builds a fresh tree. The learner and queries run on the test
 * thread by calling MyThreadedFunction directly, after Execute for a query.
 */
using System;
using System.Globalization;
using System.Linq;
using HARocky;
using PredBase.Classes;
using Xunit;

namespace Predictive.Tests
{
    public class LearnerTests
    {
        /// <summary>Modules m1..m14 with Cyclomatic Complexity i, i*10 lines, one constant metric; m12..m14 have errors.</summary>
        static Level Tree()
        {
            // The modules go into the single sub-level L, not into the root P.
            Level p = new Level(0, "P", "C:\\P", ""), l = new Level(1, "L", "C:\\P\\L", "/");
            p.AddSubLevel(l);
            for (int i = 1; i <= 14; i++)
            {
                // For m7 this gives VG 7, Loc 70 and UniqueOperands 7. UniqueOperands is the same
                // for every module, so it cannot separate faulty from clean modules.
                CodeModule m = TestTree.Module("m" + i, "/L/", MetricConstants.CyclomaticComplexity, i,
                    MetricConstants.Loc, i * 10, MetricConstants.UniqueOperands, 7);
                // Only m12, m13 and m14 get an error, so they are the modules a threshold should
                // flag.
                if (i >= 12) m.AddError(new Error(DateTime.Today));
                l.AddModule(m);
            }
            return p;
        }

        // VG >= 11.4 finds all three faulty modules with no false alarm (High); VG >= 10.75 adds a
        // false alarm rate of 1/11 (Low); with effort 0.3 only VG >= 12.7 (2 of 3 found) fits.
        [Theory]
        [InlineData(1.0, "11.4 High|10.75 Low")]
        [InlineData(0.3, "12.7 High")]
        public void Learn_picks_the_best_detecting_thresholds_within_the_effort(double effort, string expected)
        {
            RockyLearner r = new RockyLearner(Tree(), effort);
            r.MyThreadedFunction();
            Assert.All(r.Thresholds, t => Assert.Equal(MetricConstants.CyclomaticComplexity, t.Name));
            Assert.All(r.Thresholds, t => Assert.Equal(MetricRange.Comparator.gte, Assert.Single(t.MetricRanges).GreaterComparison));
            // Rounding to 9 places removes floating-point noise in the learned values, and the
            // invariant culture makes the decimal separator ".".
            Assert.Equal(expected, string.Join("|", r.Thresholds.Select(t => Math.Round(t.MetricRanges[0].GreaterValue, 9).ToString(CultureInfo.InvariantCulture) + " " + t.Risk)));
        }

        [Fact]
        public void CalculateMetrics_scores_a_threshold_against_recorded_errors()
        {
            // 9 < VG <= 13 flags m10..m13: TP 2, FP 2, FN 1, TN 9
            ThresholdMetrics tm = new ThresholdMetrics(new Threshold(MetricConstants.CyclomaticComplexity,
                new MetricRange(MetricRange.Comparator.gt, MetricRange.Comparator.lte, 9, 13)), Tree());
            tm.CalculateMetrics();
            // PD = TP/(TP+FN) = 2/3 and PF = FP/(FP+TN) = 2/11. Effort is the flagged Loc
            // (100+110+120+130 = 460) over the total 10·(1+…+14) = 1050. Accuracy = (2+9)/14,
            // Precision = 2/4, and Support = 4 flagged out of 14.
            Assert.Equal(new[] { 2 / 3.0, 2 / 11.0, 460 / 1050.0, 11 / 14.0, 0.5, 4 / 14.0 }.Select(v => Math.Round(v, 9)),
                new[] { tm.PD, tm.PF, tm.Effort, tm.Accuracy, tm.Precision, tm.Support }.Select(v => Math.Round(v, 9)));
        }

        [Theory]
        [InlineData(">", 12, "m13|m14")]
        [InlineData(">=", 13, "m13|m14")]
        [InlineData("<", 2, "m1")]
        [InlineData("<=", 2, "m1|m2")]
        [InlineData("==", 5, "m5")]
        [InlineData("!=", 5, "m1|m2|m3|m4|m6|m7|m8|m9|m10|m11|m12|m13|m14")]
        public void Query_returns_modules_passing_the_filter(string op, double value, string names)
        {
            // RelationalOperator.Parse turns the operator text of each InlineData row into the
            // filter's operator.
            Query q = new Query("q", new QueryFilter(MetricConstants.CyclomaticComplexity, RelationalOperator.Parse(op), value));
            q.Execute(Tree());
            q.MyThreadedFunction();
            // Results keep tree order; with "!=" 5, every module except m5 is listed from m1 to
            // m14.
            Assert.Equal(names, string.Join("|", q.CodeModules.Select(m => m.Name)));
        }

        [Fact]
        public void Query_ands_its_filters_and_skips_modules_without_the_metric()
        {
            Level p = Tree();
            // noVg has Loc 100, which passes Loc > 60, but it has no VG metric, so it must not
            // appear in the result.
            p.AddModule(TestTree.Module("noVg", "/", MetricConstants.Loc, 100));
            Query q = new Query("q", new[] {
                new QueryFilter(MetricConstants.CyclomaticComplexity, RelationalOperator.Parse("<"), 9),
                new QueryFilter(MetricConstants.Loc, RelationalOperator.Parse(">"), 60) });
            q.Execute(p);
            q.MyThreadedFunction();
            // VG < 9 keeps m1..m8, and Loc > 60 leaves only m7 (70) and m8 (80).
            Assert.Equal("m7|m8", string.Join("|", q.CodeModules.Select(m => m.Name)));
            // A query with no filters returns no modules, not all of them.
            Query none = new Query("none", new QueryFilter[0]);
            none.Execute(p);
            none.MyThreadedFunction();
            Assert.Empty(none.CodeModules);
        }
    }
}
