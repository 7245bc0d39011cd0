namespace PredInterface.Classes
{
    public class ProductLine
    {
        /// <summary>
        /// Selects which default column lists are used: Lite or the Pro lists.
        /// </summary>
        public enum Products
        {
            /// <summary>
            /// Light version of the Predictive interface
            /// </summary>
            Lite,
            /// <summary>
            /// Pro version of the Predictive interface
            /// </summary>
            Pro
        };      
    }
}
