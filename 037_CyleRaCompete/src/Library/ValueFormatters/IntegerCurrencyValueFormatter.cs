namespace CyleRa.Compete.Library.ValueFormatters
{
    /// <summary>
    /// Implements an integer currency formatter which truncates fractional currency
    /// values.  Additional digits after the '.' are not displayed
    /// </summary>
    public class IntegerCurrencyValueFormatter : NumericValueFormatter
    {
        /// <summary>
        /// Construct a new IntegerCurrencyFormattedValue using the default INumberFormatter
        /// implementation.  Defaults to using the '$' sign on construction - pass in custom
        /// symbols if you want!
        /// </summary>
        /// <param name="currentSymbol"></param>
        public IntegerCurrencyValueFormatter(string currentSymbol = "$")
            : this(new SimpleCurrencyFormatter(currentSymbol))
        {
        }

        /// <summary>
        /// Construct a new IntegerCurrencyFormattedValue with a custom INumberFormatter implementation
        /// to provide specialized number to string conversions.
        /// </summary>
        /// <param name="numberFormatter"></param>
        public IntegerCurrencyValueFormatter(INumberFormatter numberFormatter)
            : base(numberFormatter)
        {
        }

        /// <summary>
        /// A simple NumberFormatter wrapper for constructing ''Price''-ish
        /// numbers. Prepends numbers with a '$' sign by default or a custom symbol
        /// if provided on construction.
        /// </summary>
        public class SimpleCurrencyFormatter : INumberFormatter
        {
            /// <summary>
            /// Construct a new instance of SimpleCurrencyFormatter
            /// </summary>
            /// <param name="currentSymbol"></param>
            public SimpleCurrencyFormatter(string currentSymbol)
            {
                // A null symbol formats as nothing, which leaves only the number.
                CurrencySymbol = currentSymbol;
            }
            
            /// <summary>
            /// Number of fraction digits to display. 
            /// </summary>
            public int FractionDigits { get; set; }

            /// <summary>
            /// Maxmimum number of integer digits 
            /// </summary>
            public int MaximumIntegerDigits { get; set; }

            /// <summary>
            /// Custom currency symbol to prefix when displaying values. 
            /// </summary>
            public string CurrencySymbol { get; set; }

            /// <summary>
            /// Returns a string representation 
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            public string StringFromNumber(float value)
            {
                // N0 rounds to whole units and adds the current culture's group separators. The
                // base class still divides by 10^FractionDigits, which is two by default. So in
                // en-US, typed digits "12345" become 123.45 and show as "$123", and 1234.56 shows
                // as "$1,235". A negative value puts the minus after the symbol, as in "$-5".
                return $"{CurrencySymbol}{value:N0}";
            }
        }
    }
}
