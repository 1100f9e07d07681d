/*
 * Data contract for a promo code with its expiry, promoted-campaign flag, description and
 * stackable type, plus a one-line text form that the debugger also shows.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class PromoCode
    {
        #region Public properties

        [DataMember(Name = "Code")]
        public string Code { get; set; }

        [DataMember(Name = "ExpirationDate")]
        public DateTime ExpirationDate { get; set; }

        [DataMember(Name = "IsPromotedCampaign")]
        public bool IsPromotedCampaign { get; set; }

        [DataMember(Name = "ShortDescription")]
        public string ShortDescription { get; set; }

        [DataMember(Name = "StackableType")]
        public int StackableType { get; set; }

        #endregion

        #region Overrided methods

        /// <summary>
        /// The negative alignments left-align and pad the values: Code to 7 characters,
        /// StackableType and IsPromotedCampaign to 3, and the date to 7. Longer values are not cut,
        /// and the Status label shows IsPromotedCampaign.
        /// </summary>
        public override string ToString()
        {
            return $"PromoCodeResult -> Code: {Code, -7} | " +
                   $"Type: {StackableType, -3} | " +
                   $"Status: {IsPromotedCampaign, -3} | " +
                   $"Expiration Date: {ExpirationDate, -7} | " +
                   $"Description: {ShortDescription}";
        }

        #endregion

        #region DebuggerDisplay

        private string DebuggerDisplay => ToString();

        #endregion
    }
}
