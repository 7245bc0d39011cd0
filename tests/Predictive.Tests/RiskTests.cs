/*
 * Checks PredBase risk rating on hand-built level trees: metrics and modules against the default
 * thresholds, risk and high or medium module counts rolled up to levels, range matching in a
 * Threshold, cumulative error-age windows, and error-trend rating for each development cycle.
 * Trees come from TestTree.Sample or from WithErrors, which adds one level with one module under a
 * parent per call. Risks are compared as RiskLevel names or as ints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PredBase.Classes;
using Xunit;
using Cycle = PredBase.Classes.ErrorTrendThreshold.DevelopmentCycles;
using Risk = PredBase.Classes.RiskLevels.RiskLevel;

namespace Predictive.Tests
{
    public class RiskTests
    {
        /// <summary>
        /// Assert.Single fails unless exactly one metric has the name, so totals duplicated by a
        /// second run would fail.
        /// </summary>
        static double Count(Level l, string name)
        {
            return Assert.Single(l.Metrics.Cast<Metric>(), m => m.Name == name).MetricValue;
        }

        /// <summary>
        /// Turns int risks into RiskLevel names joined by spaces, so a failure shows readable
        /// names.
        /// </summary>
        static string Names(IEnumerable<int> risks)
        {
            return string.Join(" ", risks.Select(r => ((Risk)r).ToString()));
        }

        [Fact]
        public void CalculateRisk_rates_metrics_and_modules_and_rolls_levels_up()
        {
            Level p = TestTree.Sample();
            CodeModule hi = TestTree.Mod(p, "hi");
            hi.AddMetric(MetricConstants.Volume, 5000);
            hi.AddMetric(MetricConstants.Loc, 1e6);
            // Sample has rated the tree once already; this second run must replace its totals.
            p.CalculateRisk(DefaultThresholds.ModuleThresholds); // a rerun replaces the totals

            // In the order added, VG 50 rates High, Volume 5000 Medium and LOC 1e6 Low.
            Assert.Equal("High Medium Low", Names(hi.Metrics.Cast<Metric>().Select(m => m.Risk)));
            // GetAllModules yields hi, lo, me and idle: A's own modules, then A1's, then B's.
            Assert.Equal("High Low Medium Low", Names(Level.GetAllModules(p).Cast<CodeModule>().Select(m => m.Risk)));
            Level a = TestTree.Sub(p, "A"), a1 = TestTree.Sub(a, "A1"), b = TestTree.Sub(p, "B");
            // A level takes the highest risk below it: A1 Medium from me, A and P High from hi, B
            // Low from idle.
            Assert.Equal("High High Medium Low", Names(new[] { p, a, a1, b }.Select(l => l.Risk)));
            Assert.Equal("High High Medium Low", Names(new[] { p, a, a1, b }.Select(l => l.GetRiskLevel())));
            // One High module (hi) and one Medium (me) under P, counted once despite two runs.
            Assert.Equal(1, Count(p, MetricConstants.LTotalHighModules));
            Assert.Equal(1, Count(p, MetricConstants.LTotalMediumModules));
            Assert.Equal(0, Count(b, MetricConstants.LTotalMediumModules));
        }

        [Theory]
        [InlineData("Cyclomatic Complexity", 43.9, Risk.High)]
        [InlineData("Cyclomatic Complexity", 43.8, Risk.Medium)]
        [InlineData("Cyclomatic Complexity", 23.3, Risk.Low)]
        [InlineData("Level", 0.85, Risk.High)]
        public void Default_threshold_bounds(string metric, double value, Risk expected)
        {
            Assert.Equal((int)expected, new Metric(metric, value).CalculateRisk(DefaultThresholds.ModuleThresholds));
        }

        [Theory]
        [InlineData(0.5, true)]
        [InlineData(1.0, false)]
        [InlineData(5.0, true)]
        [InlineData(10.0, true)]
        [InlineData(10.5, false)]
        [InlineData(20.0, true)]
        public void Threshold_holds_when_any_range_holds(double value, bool inside)
        {
            // Ranges are x < 1, 1 < x <= 10 and x >= 20; 1.0 fails both strict bounds, 10 passes
            // the <= bound, 10.5 falls in none.
            Threshold t = new Threshold("x", new[] { new MetricRange(MetricRange.Comparator.lt, 1),
                new MetricRange(MetricRange.Comparator.gt, MetricRange.Comparator.lte, 1, 10),
                new MetricRange(MetricRange.Comparator.gte, 20) });
            Assert.Equal(inside, t.IsInThreshold(new Metric("x", value)));
        }

        static CodeModule WithErrors(Level parent, string ages)
        {
            Level l = new Level(1, "L", "C:\\P\\L", "/");
            CodeModule m = TestTree.Module("m", "/L/");
            // Ages are days before today; empty entries are dropped, so an empty list adds no
            // errors.
            foreach (string a in ages.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                m.AddError(new Error(DateTime.Today.AddDays(-int.Parse(a))));
            l.AddModule(m);
            parent.AddSubLevel(l);
            return m;
        }

        [Fact]
        public void CalculateErrorStats_counts_cumulative_windows_and_sums_levels()
        {
            Level p = new Level(0, "P", "C:\\P", "");
            // With ages 0 to 731 here and 10 in a second module: 3 months holds 0, 90 and 10 for
            // 3; 6 months adds 91 and 180 for 5; 12 adds 181 and 365 for 7; 24 adds 366 and 730
            // for 9; the total 10 also counts 731.
            WithErrors(p, "0,90,91,180,181,365,366,730,731");
            WithErrors(p, "10");
            p.CalculateErrorStats();
            // Run twice: the sums must be replaced, not doubled.
            p.CalculateErrorStats();
            Assert.Equal(new double[] { 10, 3, 5, 7, 9 }, new[] { MetricConstants.NumberOfErrors,
                MetricConstants.NumberOfErrorsIn3Months, MetricConstants.NumberOfErrorsIn6Months,
                MetricConstants.NumberOfErrorsIn12Months, MetricConstants.NumberOfErrorsIn24Months }.Select(n => Count(p, n)));
        }

        [Theory]
        [InlineData(Cycle.OneYear, "10,20", Risk.High)]
        [InlineData(Cycle.OneYear, "10,100", Risk.High)]
        [InlineData(Cycle.OneYear, "100,200", Risk.Medium)]
        [InlineData(Cycle.OneYear, "10", Risk.Medium)]
        [InlineData(Cycle.OneYear, "200", Risk.Low)]
        [InlineData(Cycle.TwoYear, "100,120,150", Risk.High)]
        [InlineData(Cycle.TwoYear, "100,150,300", Risk.High)]
        [InlineData(Cycle.TwoYear, "300,320,400,500", Risk.Medium)]
        [InlineData(Cycle.TwoYear, "100", Risk.Medium)]
        [InlineData(Cycle.TwoYear, "400", Risk.Low)]
        public void CalculateRiskForErrorTrend_applies_the_cycle_rules(Cycle cycle, string ages, Risk expected)
        {
            Level p = new Level(0, "P", "C:\\P", "");
            CodeModule m = WithErrors(p, ages);
            // Error statistics are computed first, since the trend rating reads them.
            p.CalculateErrorStats();
            p.CalculateRiskForErrorTrend(cycle);
            Assert.Equal((int)expected, m.Risk);
            Assert.Equal((int)expected, p.Risk);
            // For a non-Low result, some metric named with "Months" carries the same risk, showing
            // which window set it.
            if (expected != Risk.Low)
                Assert.Contains(m.Metrics.Cast<Metric>(), x => x.Risk == (int)expected && x.Name.Contains("Months"));
        }
    }
}
