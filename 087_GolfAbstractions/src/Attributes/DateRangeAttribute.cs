using System;
using System.ComponentModel.DataAnnotations;

namespace Golf.Abstractions.Attributes
{
    /// <summary>
    /// System date min: 1/1/1753 12:00:00:000 AM, max: 12/31/9999 11:59:59:997 PM
    /// </summary>
    public class DateRangeAttribute : RangeAttribute
    {
        /// <summary>
        /// {0} is the member name, {1} and {2} the range bounds.
        /// </summary>
        public DateRangeAttribute()
            : this("Value for {0} must be between {1} and {2}.")
        {
        }

        /// <summary>
        /// The bounds are parsed as DateTime strings in the invariant culture.
        /// </summary>
        public DateRangeAttribute(string message)
            : base(typeof(DateTime), "1/1/1753 00:00:00", "12/31/9999 23:59:59")

        {
            base.ErrorMessage = message;
            base.ParseLimitsInInvariantCulture = true;
        }
    }
}
