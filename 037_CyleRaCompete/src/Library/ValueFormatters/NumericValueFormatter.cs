using System;
using System.Text.RegularExpressions;

namespace CyleRa.Compete.Library.ValueFormatters
{
    /// <summary>
    /// A base class for aggregating and formatting simple text entry within a UITextField.
    /// 
    /// May be used standalone to turn numberic keypad entries into currency value strings
    /// or as a base class for dedicated formatter/mappers for building value binders between
    /// text fields and ViewModels (e.g UITextField.Text to ViewModel.PerHolePrice).
    ///
    /// It aggregates single, range-limited numeric value and provides common methods to
    /// access the value in two forms:
    /// 
    /// (String) Formatted: Using INumberFormatter to provide fully formatted strings.
    ///                     Exposes some settings of INumberFormatter.
    /// 
    /// (Float)  Raw:  The value passed into the formatter divided by 100. The smallest
    ///                value is expected to be 1 where 1 represents a penny: .01 in dollars.
    ///  
    /// Passing up floating values to this class should be done by multiplying
    /// the value by 100. Passing in a value of 1 (penny) will result in a value of .01
    /// when accessed as a floating value.
    /// </summary>
    /// <example>
    /// [$0.00] = StrFromFloat(0)                   // No decimal passed up
    /// [$0.16] = StrFromFloat(16)                  // Assumes '.' value coming up
    /// [$1.00] = StrFromFloat(100)
    /// [$1.11] = StrFromFloat(111)
    /// [$10000000.00] = StrFromFloat(1000000000)
    /// </example>
    /// <example>
    /// [0.00] = StrFromFloat(0)                      // No decimal passed up
    /// [0.16] = StrFromFloat(16)                     // Assumes '.' value coming up
    /// [1.00] = StrFromFloat(100)
    /// [1.11] = StrFromFloat(111)
    /// [10000000.00] = StrFromFloat(1000000000)
    /// </example>
    public class NumericValueFormatter
    {
        private readonly Regex nonDigitsRegex;
        private uint rawIntegerValue;
        private bool isNegativeValue;
        private uint fractionDigits;
        private uint maxIntegerDigits;
        private uint divisorValue;

        /// <summary>
        /// Values with more digits than MaximumIntegerDigits + FractionDigits are dropped silently
        /// and the previous value stays. With the defaults of 6 + 2, 99999999 is accepted and
        /// 100000000 is not.
        /// </summary>
        protected uint RawIntegerValue
        {
            get => this.rawIntegerValue;
            set
            {
                var numericValue = value;
                var digits = this.GetDigitCount(numericValue);
                if (digits <= (this.MaximumIntegerDigits + this.FractionDigits))
                {
                    this.rawIntegerValue = numericValue;
                }
            }
        }

        public INumberFormatter Formatter { get; }

        /// <summary>
        /// The number of digits to display after the decimal point.
        /// </summary>
        public uint FractionDigits
        {
            get => this.fractionDigits;
            set
            {
                this.fractionDigits = value;
                this.DidSetFractionDigits();
            }
        }

        /// <summary>
        /// Gets and sets the max number of integer digits to user prior to the decimal
        /// </summary>
        public uint MaximumIntegerDigits
        {
            get => this.maxIntegerDigits;
            set
            {
                this.maxIntegerDigits = value;
                this.DidSetMaxIntegerDigits();
            }
        }

        /// <summary>
        /// Gets and sets the NumericValueFormatter Raw float value
        /// </summary>
        public float FloatValue
        {
            get
            {
                // Example: raw 12345 with two fraction digits is divided by 100 to give 123.45.
                var result = (float)this.RawIntegerValue / (float)this.divisorValue;

                // Convert back to a negative if needed 
                if (this.isNegativeValue)
                {
                    // The raw value is unsigned, so the sign is kept in a separate flag and
                    // restored here.
                    this.SetNegative(ref result);
                }

                return result;
            }
            set
            {
                var newValue = value;
                this.isNegativeValue = this.IsNegative(newValue);
                this.SetPositive(ref newValue);
                // The cast drops any remainder: 1.239 with two fraction digits stores 123, which
                // reads back as 1.23. A value too long for the digit limit keeps the old raw value
                // but takes the new sign.
                this.RawIntegerValue = (uint)(newValue * this.divisorValue);
            }
        }

        /// <summary>
        /// Gets and sets the NumericFormattedValue Formatted string Value
        /// </summary>
        public string StringValue
        {
            get
            {
                return this.Formatter.StringFromNumber(this.FloatValue);
            }
            set
            {
                uint temp = 0;
                bool isNegative = false;
                try
                {
                    var inputValue = value ?? "";

                    // Save off the minus sign - if any
                    isNegative = inputValue.IndexOf('-') == 0;

                    // Remove non digit characters and then parse in the value
                    var cleaned = this.nonDigitsRegex.Replace(inputValue, "");
                    // An input with no digits, or one too large for uint, leaves temp at 0 and so
                    // clears the value.
                    uint.TryParse(cleaned, out temp);
                }
                catch (Exception /* ignored */)
                {
                }

                // If the value is 0 then we don't want to keep a "-" around so let's
                // do some cleanup...
                this.RawIntegerValue = temp;
                // This uses the stored value, so "-0" ends up positive. If the new digits were
                // rejected as too long, the sign applies to the previous value.
                this.isNegativeValue = this.RawIntegerValue > 0 ? isNegative : false;
            }
        }

        /// <summary>
        /// Construct a new instance of NumericValueFormatter using the
        /// provided INumberFormatter implementation to convert values
        /// to and from numeric and string representations
        /// </summary>
        /// <param name="formatter"></param>
        public NumericValueFormatter(INumberFormatter formatter)
        {
            this.Formatter = formatter ?? throw new ArgumentNullException(nameof(formatter));
            this.nonDigitsRegex = new Regex(@"[^\d]");
            this.divisorValue = 1;
            this.rawIntegerValue = 0;
            this.isNegativeValue = false;
            // These setters write through to Formatter and replace any defaults the formatter set
            // itself. MaximumIntegerDigits is still 0 at this point, which the zero raw value
            // passes.
            this.FractionDigits = 2;
            this.MaximumIntegerDigits = 6;

        }

        private void DidSetFractionDigits()
        {
            // Changing FractionDigits rescales the display but not the raw value: raw 12345 reads
            // 123.45 with two digits and 12.345 with three.
            this.divisorValue = (uint)Math.Pow(10, this.FractionDigits);
            this.Formatter.FractionDigits = (int)this.FractionDigits;

            // Setting RawIntegerValue to itself here. This is to
            // run validation on the value based on the current
            // fraction digit count so that any large values will
            // be marked as invalid and reset
            this.RawIntegerValue = this.RawIntegerValue;
        }

        private void DidSetMaxIntegerDigits()
        {
            this.Formatter.MaximumIntegerDigits = (int)this.MaximumIntegerDigits;

            // Setting RawIntegerValue to itself here. This is to
            // run validation on the value based on the current
            // fraction digit count so that any large values will
            // be marked as invalid and reset
            this.RawIntegerValue = this.RawIntegerValue;
        }

        /// <summary>
        /// Gets the number of digits ["0" ... "9"] in an unsigned integer
        /// </summary>
        /// <param name="value">The unsigned integer to count number of digits</param>
        /// <returns></returns>
        private int GetDigitCount(uint value)
        {
            // Zero counts as no digits, so it always passes the length limit. Example: 12345 gives
            // 5.
            return value == 0 ? 0 : 1 + this.GetDigitCount(value / 10);
        }

        private bool IsNegative(float value)
        {
            return value < 0;
        }

        private void SetPositive(ref float value)
        {
            value = this.IsNegative(value) ? value * -1 : value;
        }

        private void SetNegative(ref float value)
        {
            value = this.IsNegative(value) ? value : value * -1;
        }
    }
}
