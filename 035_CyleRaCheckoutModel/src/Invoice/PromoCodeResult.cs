/*
 * Holds one promo code outcome as received in a data contract, and formats it as a fixed-width
 * line that is also shown in the debugger.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Invoice
{
    [DebuggerDisplay("{" + nameof(DebuggerDisplay) + ",nq}")]
    [DataContract]
    public class PromoCodeResult
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string PromoCode { get; set; }

        [DataMember]
        public int StackableType { get; set; }

        [DataMember]
        public int Status { get; set; }

        public override string ToString()
        {
            // Negative alignment pads each value on the right, for example a code "ABC" becomes
            // "ABC" followed by four spaces. Longer values are not cut short.
            return $"PromoCodeResult -> Code: {PromoCode,-7} | Type: {StackableType,-3} | Status: {Status,-3} | Message: {Message}";
        }

        /// <summary>
        /// Private, and referenced only through nameof in the DebuggerDisplay attribute.
        /// </summary>
        private string DebuggerDisplay => this.ToString();
    }
}
