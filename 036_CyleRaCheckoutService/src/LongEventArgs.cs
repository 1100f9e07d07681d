using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Event args that contain a single long value
    /// </summary>
    public class LongEventArgs : EventArgs
    {
        /// <summary>
        /// Reservation Id or from any other source.
        /// </summary>
        public readonly long Value;

        /// <summary>
        /// Constructor takes in the value
        /// </summary>
        /// <param name="value">The value to carry</param>
        public LongEventArgs(long value)
        {
            // The value is stored as given; zero or negative numbers are accepted without any
            // check.
            Value = value;
        }
    }
}
