/*
 * Tracks the smallest and largest value seen so far for one named metric.
 */
namespace HARocky.Classes
{
    public class MaxMin
    {
        /// <summary>
        /// Fixed at construction; it is the key used to match later metric values and to key the
        /// bucket table.
        /// </summary>
        private string _MetricName;
        private double _MinimumValue;
        private double _MaximumValue;

        public string MetricName
        {
            get
            {
                return _MetricName;
            }
        }
        public double MinimumValue
        {
            get
            {
                return _MinimumValue;
            }
            set
            {
                _MinimumValue = value;
            }
        }
        public double MaximumValue
        {
            get
            {
                return _MaximumValue;
            }
            set
            {
                _MaximumValue = value;
            }
        }

        /// <summary>
        /// Callers pass the first observed value as both minimum and maximum, then widen the range
        /// through the setters.
        /// </summary>
        public MaxMin (string MetricName, double MinimumValue, double MaximumValue)
        {
            _MetricName = MetricName;
            _MinimumValue = MinimumValue;
            _MaximumValue = MaximumValue;
        }
    }
}
