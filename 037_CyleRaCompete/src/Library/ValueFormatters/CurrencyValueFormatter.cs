using System.Runtime.CompilerServices;

namespace CyleRa.Compete.Library.ValueFormatters
{
    /// <summary>
    /// A NumericValueFormatter that maps input values
    /// to values suitable for currency display
    /// </summary>
    public class CurrencyValueFormatter : NumericValueFormatter
    {
        /// <summary>
        /// Construct a new instance of CurrencyValueFormatter using a SimpleCurrencyFormatter
        /// </summary>
        public CurrencyValueFormatter()
            : this(new SimpleCurrencyFormatter())
        {

        }

        /// <summary>
        /// Construct a new instance of CurrencyValueFormatter with the given instance of INumberFormatter
        /// </summary>
        /// <param name="numberFormatter"></param>
        public CurrencyValueFormatter(INumberFormatter numberFormatter)
            : base (numberFormatter)
        {
            
        }

        /// <summary>
        /// A simple NumberFormatter wrapper for constructing
        /// ''Price''-ish numbers. Prepends numbers with the locale's currency symbol.
        /// Use it with the regular ol' CurrencyValueFormatter - not the iOS version.
        /// </summary>
        public class SimpleCurrencyFormatter : INumberFormatter
        {
            /// <summary>
            /// Get and set the number of fraction digits to display.
            /// </summary>
            public int FractionDigits { get; set; }

            /// <summary>
            /// Get and set the maximum number of integer digits to display.
            /// </summary>
            public int MaximumIntegerDigits { get; set; }

            /// <summary>
            /// Returns a string value with the given float value formatted as a currency value
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public string StringFromNumber(float value)
            {
                // The "c" format takes its symbol, separators and decimal count from the current
                // culture, not from FractionDigits or MaximumIntegerDigits. With the base default
                // of two fraction digits in en-US, typed digits "150" become 1.5 and display as
                // "$1.50". A negative value uses that culture's negative currency pattern.
                return string.Format("{0:c}", value);
            }
        }
    }
}
