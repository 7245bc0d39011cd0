/*
 * Searches for metric thresholds that flag risky code modules. Learn runs a staged pipeline,
 * either directly or on a worker thread via MyThreadedFunction: collect every module under the
 * root level, find each metric's minimum and maximum, cut each range into twenty buckets, count
 * modules per bucket, drop empty buckets, turn each remaining bucket's lower bound into a "metric
 * >= value" threshold, score every threshold with ThresholdMetrics, then keep the best ones within
 * the effort limit in _ThresholdsMetrics. Each stage sets _CurrentMode and _PercentComplete for
 * progress display. Abort sets a flag that makes Learn skip every later stage.
 */
using System;
using System.Threading;
using System.Collections;
using System.IO;
using PredBase.Classes;
using HARocky.Classes;

namespace HARocky
{
    public class RockyLearner : MachineLearner, IThreadedObject 
    {
        /// <summary>
        /// Number of buckets per metric range; it is also reused as a divisor and offset in the
        /// progress formulas, so changing it shifts the reported percentages.
        /// </summary>
        private const int _NumberOfSplits = 20;

        /// <summary>
        /// Final result: the chosen ThresholdMetrics, filled by the evaluation step at the end of
        /// Learn.
        /// </summary>
        private ArrayList _ThresholdsMetrics;
        private Level _RootLevel;
        /// <summary>
        /// Every module under _RootLevel, gathered at the start of Learn and read by the min/max
        /// and bucket-counting stages.
        /// </summary>
        private ArrayList AllModules;
        /// <summary>
        /// Upper limit on a threshold's Effort; a threshold whose Effort is above it is never
        /// selected.
        /// </summary>
        private double _EffortLevel;
        private string _CurrentMode;
        private int _PercentComplete;
        /// <summary>
        /// Set by Abort; Learn checks it before each stage and after each threshold is scored.
        /// </summary>
        private bool _Aborted;

        /// <summary>
        /// Projects the selected ThresholdMetrics to their thresholds, keeping the same order, and
        /// returns them as a new array.
        /// </summary>
        public Threshold[] Thresholds
        {
            get
            {
                ArrayList Thresholds = new ArrayList();
                foreach (ThresholdMetrics TM in _ThresholdsMetrics)
                {
                    Thresholds.Add(TM.MyThreshold);
                }
                return (Threshold[])Thresholds.ToArray(typeof(Threshold));
            }
        }
        public ThresholdMetrics[] ThresholdsMetrics
        {
            get
            {
                return (ThresholdMetrics[])_ThresholdsMetrics.ToArray(typeof(ThresholdMetrics));
            }
        }
        public bool Aborted
        {
            get
            {
                return _Aborted;
            }
        }

        public string ProgressStatus
        {
            get
            {
                return _CurrentMode;
            }
        }
        public string ProgressTitle
        {
            get
            {
                return "Running Heuristics Analyzer";
            }
        }
        public bool ProgressContinuous
        {
            get
            {
                return false;
            }
        }
        public int PercentComplete
        {
            get
            {
                return _PercentComplete;
            }
        }

        /// <summary>
        /// Wraps Learn so it can be started on a separate thread.
        /// </summary>
        public ThreadStart MyThreadedFunction
        {
            get
            {
                return new ThreadStart(this.Learn);
            }
        }

        public RockyLearner(Level RootLevel, double EffortLevel)
        {
            _ThresholdsMetrics = new ArrayList();
            _RootLevel = RootLevel;
            _CurrentMode = "Not Running";
            _PercentComplete = 0;
            this._Aborted = false;
            // Only values above 1 are rejected here, and the exception is thrown before
            // _EffortLevel is set.
            if (EffortLevel > 1)
            {
                throw new Exception("Effort must be between 0 and 1");
            }
            else
            {
                _EffortLevel = EffortLevel;
            }
        }

        /// <summary>
        /// Each stage consumes the previous stage's output, so the order is fixed; once _Aborted is
        /// set, every remaining stage is skipped, but _CurrentMode still steps through each stage
        /// name.
        /// </summary>
        public override void Learn()
        {
            _CurrentMode = "Cataloging Modules";
            this.AllModules = Level.GetAllModules(_RootLevel);
            _CurrentMode = "Calculating Maximums and Minimums";
            ArrayList MaxsAndMins = null;
            if (!_Aborted)
            {
                MaxsAndMins = CalcMaxMin();
            }
            _CurrentMode = "Generating Metric Buckets";
            Hashtable MetricBuckets = null;
            if (!_Aborted)
            {
                MetricBuckets = XWaySplit(MaxsAndMins);
            }
            _CurrentMode = "Calculating Bucket Statistics";
            if (!_Aborted)
            {
                CalculateBucketStatistics(MetricBuckets);
            }
            _CurrentMode = "Remove Empty Buckets";
            if (!_Aborted)
            {
                RemoveEmptyBuckets(MetricBuckets);
            }
            _CurrentMode = "Generating Thresholds";
            ArrayList Thresholds = null;
            if (!_Aborted)
            {
                Thresholds = GenerateThresholds(MetricBuckets);
            }
            _CurrentMode = "Calculate Threshold Metrics";
            ArrayList TMs = new ArrayList();
            int i = 0;
            int p = 0;

            if (!_Aborted)
            {
                ThresholdMetrics TM;
                foreach (Threshold T in Thresholds)
                {
                    TM = new ThresholdMetrics(T, _RootLevel);
                    TM.CalculateMetrics();
                    TMs.Add(TM);
                    i++;
                    // Example: 50 of 200 thresholds gives p = 25 and 70 + 2 = 72 percent; this
                    // stage covers 70 to 80.
                    p = (int)((i / (double)Thresholds.Count) * 100);
                    _PercentComplete = 70 + (p / 10);
                    // Aborting here leaves TMs partial, and the evaluation below is then skipped.
                    if (_Aborted)
                    {
                        break;
                    }
                }
            }
            _CurrentMode = "Evaluating Thresholds";
            if (!_Aborted)
            {
                // Only the PF-aware evaluator is called here; it writes its picks into
                // _ThresholdsMetrics.
                this.EvaluateThresholdsPFAware(TMs);
            }
        }
        public void Abort()
        {
            _Aborted = true;
        }

        /// <summary>
        /// Builds one MaxMin per metric name, seeded with the first value seen and widened by every
        /// later value; lookup is a linear scan of the list, so the cost grows with modules times
        /// metrics times distinct names.
        /// </summary>
        private ArrayList CalcMaxMin()
        {
            ArrayList MaxsAndMins = new ArrayList();
            int p = 0;
            int i = 0;
            foreach (CodeModule M in AllModules)
            {
                foreach (Metric ma in M.Metrics)
                {
                    // Size and error-count metrics are excluded here, so they get no buckets and
                    // no thresholds.
                    if (!(ma.Name == MetricConstants.CChars) &&
                        !(ma.Name == MetricConstants.CLoc) &&
                        !(ma.Name == MetricConstants.Loc) &&
                        !(ma.Name == MetricConstants.RCLocToLoc) &&
                        !(ma.Name == MetricConstants.NumberOfErrors) &&
                        !(ma.Name == MetricConstants.NumberOfErrorsIn3Months) &&
                        !(ma.Name == MetricConstants.NumberOfErrorsIn6Months) &&
                        !(ma.Name == MetricConstants.NumberOfErrorsIn12Months) &&
                        !(ma.Name == MetricConstants.NumberOfErrorsIn24Months))
                    {
                        bool FoundMatch = false;
                        foreach (MaxMin mm in MaxsAndMins)
                        {
                            if (ma.Name == mm.MetricName)
                            {
                                FoundMatch = true;
                                // An else-if is enough because the minimum never exceeds the
                                // maximum, so a value below the minimum cannot also be above the
                                // maximum.
                                if (ma.MetricValue < mm.MinimumValue)
                                {
                                    mm.MinimumValue = ma.MetricValue;
                                }
                                else if (ma.MetricValue > mm.MaximumValue)
                                {
                                    mm.MaximumValue = ma.MetricValue;
                                }
                            }
                        }
                        // Add this metric since the list didn't already contain it (this is the first time we have found it)
                        if (!FoundMatch)
                        {
                            MaxsAndMins.Add(new MaxMin(ma.Name,
                                ma.MetricValue,
                                ma.MetricValue));
                        }
                    }
                }
                i++;
                p = (int)((i / (double)AllModules.Count) * 100);
                // This stage reports 0 to 5 percent, since p tops out at 100 and 100 / 20 = 5.
                _PercentComplete = (p / _NumberOfSplits);
            }
            return MaxsAndMins;
        }

        /// <summary>
        /// Splits each metric's range from minimum to maximum into _NumberOfSplits consecutive
        /// buckets, keyed by metric name; every bucket but the last has the same rounded width.
        /// </summary>
        private Hashtable XWaySplit(ArrayList MaxsAndMins)
        {
            Hashtable MetricBuckets = new Hashtable();
            int p = 0;
            int i = 0;
            foreach (MaxMin mm in MaxsAndMins)
            {
                // Example: a range of 0 to 13 gives 0.65. A range of 0 to 1 gives 0.05.
                decimal Interval = (decimal)((mm.MaximumValue - mm.MinimumValue) / _NumberOfSplits);
                // Round to 2 decimal places
                Interval = decimal.Round(Interval, 2);
                // decimal.Round uses its default round-half-to-even rule, so a width of exactly
                // 0.005 (range 0 to 0.1) becomes 0.00, and the first nineteen buckets are then
                // empty [min, min) ranges; because of the rounding, the nineteen steps need not
                // end at the maximum.
                decimal LowVal = (decimal)mm.MinimumValue;
                ArrayList Buckets = new ArrayList();

                for (int step = 1; step <= _NumberOfSplits; step++)
                {
                    // If we're on the last step, just use one bucket
                    if (step == _NumberOfSplits)
                    {
                        // The last bucket starts wherever the nineteen steps ended and closes at
                        // max + 0.1, so the maximum itself lands inside despite the exclusive
                        // upper bound. Example: a range of 0 to 1.03 gives a width of 0.0515,
                        // rounded to 0.05; the steps end at 0.95, so the last bucket is [0.95,
                        // 1.13).
                        Buckets.Add(new Bucket(decimal.ToDouble(LowVal), mm.MaximumValue + 0.1));	//the + 0.1 is fudge factor to make sure the maximum is fairly represented
                    }
                    // Use a bucket that progresses by the interval value
                    else
                    {
                        // LowVal stays in decimal, so repeated additions of the interval do not
                        // pile up binary rounding error in the bounds.
                        Buckets.Add(new Bucket(decimal.ToDouble(LowVal), decimal.ToDouble(LowVal + Interval)));
                        LowVal = LowVal + Interval;
                    }
                }
                // Metric names in MaxsAndMins are unique, so Hashtable.Add never meets a duplicate
                // key here.
                MetricBuckets.Add(mm.MetricName, Buckets);
                i++;
                p = (int)((i / (double)MaxsAndMins.Count) * 100);
                // This stage reports 5 to 10 percent.
                _PercentComplete = 5 + (p / _NumberOfSplits);
            }
            return MetricBuckets;
        }

        /// <summary>
        /// For each module's metric value, counts the first bucket of that metric whose half-open
        /// range contains it; a value outside every bucket is not counted.
        /// </summary>
        private void CalculateBucketStatistics(Hashtable MetricBuckets)
        {
            int p = 0;
            int i = 0;
            foreach (CodeModule CM in AllModules)
            {
                foreach (Metric M in CM.Metrics)
                {
                    // Will drop through if this is a non-bucketed metric
                    ArrayList Buckets = (ArrayList)MetricBuckets[M.Name];
                    // The Hashtable indexer returns null for names without buckets, such as the
                    // excluded size and error metrics.
                    if (Buckets != null)
                    {
                        foreach (Bucket B in Buckets)
                        {
                            // Bucket bounds are lower inclusive, upper exclusive
                            if (M.MetricValue >= B.LowerValue && M.MetricValue < B.UpperValue)
                            {
                                B.AddModule();
                                // Each value counts toward at most one bucket.
                                break;
                            }
                        }
                    }
                }
                i++;
                p = (int)((i / (double)AllModules.Count) * 100);
                // This stage reports 10 to 15 percent.
                _PercentComplete = 10 + (p / _NumberOfSplits);
            }
        }

        /// <summary>
        /// Drops buckets that no module fell into, so no threshold is made for them.
        /// </summary>
        private void RemoveEmptyBuckets(Hashtable MetricBuckets)
        {
            int p = 0;
            int i = 0;
            foreach (ArrayList Buckets in MetricBuckets.Values)
            {
                // Create a list of the empty buckets to remove
                ArrayList EmptyBuckets = new ArrayList();
                foreach (Bucket B in Buckets)
                {
                    if (B.NumberOfModules == 0)
                    {
                        EmptyBuckets.Add(B);
                    }
                }
                // Remove the empty buckets
                foreach (Bucket EB in EmptyBuckets)
                {
                    // Removal runs after the scan because changing an ArrayList while a foreach
                    // enumerates it throws InvalidOperationException.
                    Buckets.Remove(EB);
                }
                i++;
                p = (int)((i / (double)MetricBuckets.Values.Count) * 100);
                // This stage reports 15 to 20 percent.
                _PercentComplete = 15 + (p / _NumberOfSplits);
            }
        }

        /// <summary>
        /// Makes one "metric &gt;= bucket lower bound" threshold per remaining bucket, walking each
        /// metric's buckets from the highest bound down, so within a metric the strictest threshold
        /// comes first; the order between metrics follows Hashtable key order, which is not
        /// defined.
        /// </summary>
        private ArrayList GenerateThresholds(Hashtable MetricBuckets)
        {
            ArrayList Thresholds = new ArrayList();
            int p = 0;
            int i = 0;
            foreach (string MetricName in MetricBuckets.Keys)
            {
                ArrayList Buckets = (ArrayList)MetricBuckets[MetricName];
                for (int BucketCounter = Buckets.Count - 1; BucketCounter >= 0; BucketCounter--)
                {
                    MetricRange MR = new MetricRange(MetricRange.Comparator.gte,
                        ((Bucket)Buckets[BucketCounter]).LowerValue);
                    Threshold newThresh = new Threshold(MetricName, MR);
                    Thresholds.Add(newThresh);
                }
                i++;
                p = (int)((i / (double)MetricBuckets.Keys.Count) * 100);
                // This stage reports 20 to 70 percent; p / 2 gives it the largest share of the
                // bar.
                _PercentComplete = _NumberOfSplits + (p / 2);
            }
            return Thresholds;
        }

        /// <summary>
        /// Keeps the two thresholds within the effort limit that have the largest positive PD minus
        /// PF, marks the best High and the runner-up Low, and replaces the contents of
        /// _ThresholdsMetrics with them.
        /// </summary>
        private void EvaluateThresholdsMaximizePDPF(ArrayList ThresholdsMetrics)
        {
            ArrayList ThresholdsWithinEffortLevel = new ArrayList();
            foreach (ThresholdMetrics TM in ThresholdsMetrics)
            {
                if (TM.Effort <= _EffortLevel)
                {
                    ThresholdsWithinEffortLevel.Add(TM);
                }
            }

            ArrayList TopTwo = new ArrayList(2);
            int p = 0;
            int i = 0;
            foreach (ThresholdMetrics TM in ThresholdsWithinEffortLevel)
            {
                // A threshold whose PD is no greater than its PF is never kept.
                if ((TM.PD - TM.PF) > 0)
                {
                    if (TopTwo.Count == 0)
                    {
                        TopTwo.Add(TM);
                    }
                    else if (TopTwo.Count == 1)
                    {
                        // A tie with the single entry goes behind it. Example: while holding 0.4,
                        // a new 0.4 is appended in second place.
                        if ((TM.PD - TM.PF) > (((ThresholdMetrics)TopTwo[0]).PD - ((ThresholdMetrics)TopTwo[0]).PF))
                        {
                            TopTwo.Insert(0, TM);
                        }
                        else
                        {
                            TopTwo.Add(TM);
                        }
                    }
                    else
                    {
                        if ((TM.PD - TM.PF) > (((ThresholdMetrics)TopTwo[0]).PD - ((ThresholdMetrics)TopTwo[0]).PF))
                        {
                            // The runner-up is dropped and the old best shifts to second place.
                            TopTwo.RemoveAt(1);
                            TopTwo.Insert(0, TM);
                        }
                        else if ((TM.PD - TM.PF) > (((ThresholdMetrics)TopTwo[1]).PD - ((ThresholdMetrics)TopTwo[1]).PF))
                        {
                            // A value that ties the best but beats the second replaces only the
                            // second.
                            TopTwo.RemoveAt(1);
                            TopTwo.Add(TM);
                        }
                    }
                }
                i++;
                p = (int)((i / (double)ThresholdsWithinEffortLevel.Count) * 100);
                // This stage reports 80 to 100 percent; an empty filtered list skips the loop, so
                // no division by zero occurs.
                _PercentComplete = 80 + (p / 5);
            }
            // Because the list is cleared first, an empty TopTwo leaves no selection at all.
            _ThresholdsMetrics.Clear();
            if (TopTwo.Count > 0)
            {
                if (TopTwo.Count == 1)
                {
                    ((ThresholdMetrics)TopTwo[0]).MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                    _ThresholdsMetrics.Add(TopTwo[0]);
                }
                else if (TopTwo.Count == 2)
                {
                    ((ThresholdMetrics)TopTwo[0]).MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                    _ThresholdsMetrics.Add(TopTwo[0]);
                    ((ThresholdMetrics)TopTwo[1]).MyThreshold.SetRisk(RiskLevels.RiskLevel.Low);
                    _ThresholdsMetrics.Add(TopTwo[1]);
                }
                else
                {
                    throw new Exception("Too many thresholds in evaluation set");
                }
            }
        }

        /// <summary>
        /// Keeps the two thresholds within the effort limit that have the highest PD, with no PD
        /// &gt; PF filter, then ranks the pair by PF.
        /// </summary>
        private void EvaluateThresholdsMaximizePD(ArrayList ThresholdsMetrics)
        {
            ArrayList ThresholdsWithinEffortLevel = new ArrayList();
            foreach (ThresholdMetrics TM in ThresholdsMetrics)
            {
                if (TM.Effort <= _EffortLevel)
                {
                    ThresholdsWithinEffortLevel.Add(TM);
                }
            }

            ArrayList TopTwo = new ArrayList(2);
            int p = 0;
            int i = 0;
            foreach (ThresholdMetrics TM in ThresholdsWithinEffortLevel)
            {
                if (TopTwo.Count == 0)
                {
                    TopTwo.Add(TM);
                }
                else if (TopTwo.Count == 1)
                {
                    if (TM.PD > ((ThresholdMetrics)TopTwo[0]).PD)
                    {
                        TopTwo.Insert(0, TM);
                    }
                    else
                    {
                        TopTwo.Add(TM);
                    }
                }
                else
                {
                    if (TM.PD > ((ThresholdMetrics)TopTwo[0]).PD)
                    {
                        TopTwo.RemoveAt(1);
                        TopTwo.Insert(0, TM);
                    }
                    else if (TM.PD > ((ThresholdMetrics)TopTwo[1]).PD)
                    {
                        TopTwo.RemoveAt(1);
                        TopTwo.Add(TM);
                    }
                }
                i++;
                p = (int)((i / (double)ThresholdsWithinEffortLevel.Count) * 100);
                _PercentComplete = 80 + (p / 5);
            }
            _ThresholdsMetrics.Clear();
            if (TopTwo.Count > 0)
            {
                if (TopTwo.Count == 1)
                {
                    ((ThresholdMetrics)TopTwo[0]).MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                    _ThresholdsMetrics.Add(TopTwo[0]);
                }
                else if (TopTwo.Count == 2)
                {
                    // Of the pair, the one with the lower PF becomes High and is listed first.
                    // Example: PD 0.8/PF 0.3 and PD 0.7/PF 0.1 makes the second one High; equal PF
                    // also sends the runner-up to High.
                    if(((ThresholdMetrics)TopTwo[0]).PF < ((ThresholdMetrics)TopTwo[1]).PF)
                    {
                        ((ThresholdMetrics)TopTwo[0]).MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                        _ThresholdsMetrics.Add(TopTwo[0]);
                        ((ThresholdMetrics)TopTwo[1]).MyThreshold.SetRisk(RiskLevels.RiskLevel.Low);
                        _ThresholdsMetrics.Add(TopTwo[1]);
                    }
                    else
                    {
                        ((ThresholdMetrics)TopTwo[1]).MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                        _ThresholdsMetrics.Add(TopTwo[1]);
                        ((ThresholdMetrics)TopTwo[0]).MyThreshold.SetRisk(RiskLevels.RiskLevel.Low);
                        _ThresholdsMetrics.Add(TopTwo[0]);
                    }
                }
                else
                {
                    throw new Exception("Too many thresholds in evaluation set");
                }
            }
        }

        /// <summary>
        /// Splits the thresholds within the effort limit that have PD &gt; PF into a low-PF group
        /// (PF up to 0.02) and a medium-PF group (above 0.02 up to 0.1), keeps the highest-PD
        /// threshold per threshold Name in each group, then appends the low-group picks as High
        /// risk and the medium-group picks as Low risk.
        /// </summary>
        private void EvaluateThresholdsPFAware(ArrayList ThresholdsMetrics)
        {
            ArrayList ThresholdsLowPF = new ArrayList();
            ArrayList ThresholdsMediumPF = new ArrayList();
            ArrayList TopLowPF = new ArrayList();
            ArrayList TopMediumPF = new ArrayList();

            foreach (ThresholdMetrics TM in ThresholdsMetrics)
            {
                if (TM.Effort <= _EffortLevel)
                {
                    if (TM.PD > TM.PF)
                    {
                        // A threshold with PF above 0.1 is dropped entirely.
                        if (TM.PF <= .02)
                        {
                            ThresholdsLowPF.Add(TM);
                        }
                        else if (TM.PF <= .1)
                        {
                            ThresholdsMediumPF.Add(TM);
                        }
                    }
                }
            }

            int p = 0;
            int i = 0;
            foreach (ThresholdMetrics TM in ThresholdsLowPF)
            {
                ThresholdMetrics RemoveTM = null;
                bool AddTM = true;

                // TopLowPF holds at most one entry per Name: a new threshold with higher PD
                // replaces it, while an equal or lower PD is discarded, so on ties the earlier
                // threshold stays.
                foreach (ThresholdMetrics Top in TopLowPF)
                {
                    if (Top.MyThreshold.Name == TM.MyThreshold.Name)
                    {
                        if (TM.PD > Top.PD)
                        {
                            RemoveTM = Top;
                            break;
                        }
                        else
                        {
                            AddTM = false;
                        }
                    }
                }
                if (RemoveTM != null)
                {
                    TopLowPF.Remove(RemoveTM);
                }
                if (AddTM)
                {
                    // A replacement is added at the end, so the list order reflects the latest
                    // replacement rather than the input order.
                    TopLowPF.Add(TM);
                }
                i++;
                p = (int)((i / (double)ThresholdsLowPF.Count) * 100);
                // The low group reports 80 to 90 percent, and the medium group below reports 90 to
                // 100.
                _PercentComplete = 80 + (p / 10);
            }
            p = i = 0;
            foreach (ThresholdMetrics TM in ThresholdsMediumPF)
            {
                ThresholdMetrics RemoveTM = null;
                bool AddTM = true;

                foreach (ThresholdMetrics Top in TopMediumPF)
                {
                    if (Top.MyThreshold.Name == TM.MyThreshold.Name)
                    {
                        if (TM.PD > Top.PD)
                        {
                            RemoveTM = Top;
                            break;
                        }
                        else
                        {
                            AddTM = false;
                        }
                    }
                }
                if (RemoveTM != null)
                {
                    TopMediumPF.Remove(RemoveTM);
                }
                if (AddTM)
                {
                    TopMediumPF.Add(TM);
                }
                i++;
                p = (int)((i / (double)ThresholdsMediumPF.Count) * 100);
                _PercentComplete = 90 + (p / 10);
            }

            if (TopLowPF.Count > 0)
            {
                foreach (ThresholdMetrics TM in TopLowPF)
                {
                    TM.MyThreshold.SetRisk(RiskLevels.RiskLevel.High);
                    // _ThresholdsMetrics is appended to here and not cleared, so High entries come
                    // before Low ones only among this call's own additions.
                    _ThresholdsMetrics.Add(TM);
                }
            }
            if (TopMediumPF.Count > 0)
            {
                foreach (ThresholdMetrics TM in TopMediumPF)
                {
                    TM.MyThreshold.SetRisk(RiskLevels.RiskLevel.Low);
                    _ThresholdsMetrics.Add(TM);
                }
            }
        }
    
        /// <summary>
        /// Writes a CSV file with a header row and one row per ThresholdMetrics, replacing any
        /// existing file at path; the numbers are formatted by ToString using the current culture.
        /// </summary>
        private void WriteThresholdMetrics(string path, ThresholdMetrics[] TMetrics)
        {
            StreamWriter sw = new StreamWriter(path, false);
            sw.WriteLine("Threshold Name,Effort,PD,PF,Acc,Prec,Support");
            foreach (ThresholdMetrics TM in TMetrics)
            {
                sw.Write(TM.MyThreshold.FullName + ",");
                sw.Write(TM.Effort.ToString() + ",");
                sw.Write(TM.PD.ToString() + ",");
                sw.Write(TM.PF.ToString() + ",");
                sw.Write(TM.Accuracy.ToString() + ",");
                sw.Write(TM.Precision.ToString() + ",");
                sw.WriteLine(TM.Support.ToString());
            }
            sw.Close();
        }

    }
}
