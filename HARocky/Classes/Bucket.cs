/*
 * Holds one value range of a metric's histogram, which the filling code treats as lower bound
 * inclusive and upper bound exclusive, together with a count of the modules whose value fell in
 * that range.
 */
namespace HARocky.Classes
{
    public class Bucket
    {
        private double _LowerValue;
        private double _UpperValue;
        /// <summary>
        /// Starts at 0 and only grows through AddModule; buckets still at 0 are removed before any
        /// thresholds are made.
        /// </summary>
        private int _NumberOfModules;

        public double LowerValue
        {
            get
            {
                return _LowerValue;
            }
            set
            {
                _LowerValue = value;
            }
        }
        public double UpperValue
        {
            get
            {
                return _UpperValue;
            }
            set
            {
                _UpperValue = value;
            }
        }
        public int NumberOfModules
        {
            get
            {
                return _NumberOfModules;
            }
        }

        public Bucket(double LowerValue, double UpperValue)
        {
            _LowerValue = LowerValue;
            _UpperValue = UpperValue;
        }

        public void AddModule()
        {
            _NumberOfModules++;
        }
    }
}
