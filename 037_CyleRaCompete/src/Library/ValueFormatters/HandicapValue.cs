namespace CyleRa.Compete.Library.ValueFormatters
{
    /// <summary>
    /// A NumericValueFormatter that maps input values
    /// to values suitable for handicap display
    /// </summary>
    public class HandicapValue : NumericValueFormatter
    {
        /// <summary>
        /// Construct a new instance of HandicapFormatter using a SimpleCurrencyFormatter
        /// </summary>
        public HandicapValue()
            : this(new SimpleCurrencyFormatter())
        {

        }

        /// <summary>
        /// Construct a new instance of HandicapFormatter with the given instance of INumberFormatter
        /// </summary>
        /// <param name="numberFormatter"></param>
        public HandicapValue(INumberFormatter numberFormatter)
            : base(numberFormatter)
        {
            FractionDigits = 1;
        }

        /// <summary>
        /// A simple NumberFormatter wrapper for displaying handicap
        /// numbers with one fraction digit.
        /// </summary>
        public class SimpleCurrencyFormatter : INumberFormatter
        {
            /// <summary>
            /// Get and set the number of fraction digits to display.
            /// </summary>
            public int FractionDigits { get; set; } = 1;

            /// <summary>
            /// Get and set the maximum number of integer digits to display.
            /// </summary>
            public int MaximumIntegerDigits { get; set; } = 2;

            /// <summary>
            /// Returns a string value with the given float value formatted with one fraction digit
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public string StringFromNumber(float value)
            {
                // This always shows one decimal with the current culture's separator, whatever
                // FractionDigits holds. The base constructor overwrites the defaults above with 2
                // and 6, and the HandicapValue constructor then sets one fraction digit again, so
                // typed digits "123" become 12.3 and display as "12.3". A value of 7
                // displays as "7.0".
                return $"{value:0.0}";
            }
        }
    }
}
