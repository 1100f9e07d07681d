using System.Runtime.Serialization;
using System.Collections.Generic;


namespace CyleRa.Checkout.Model.Pay
{
	/// <summary>
    /// A Giftcard to be used to complete a transaction, used when processing a guest player group's giftcard
	/// </summary>
	[DataContract]
    public class GuestGiftCardPayment : PaymentInfo
    {
        /// <summary>
        /// The list of guest gift cards
        /// </summary>
        [DataMember]
        public IList<GiftCard> GuestGiftCards { get; set; }

        /// <summary>
        /// The type of giftcard payment
        /// </summary>
        [DataMember(Name = "__type")]
        public string CType { get; set; } = "AccountCredit:#CyleRa.API.Contracts.DataContracts";

    }
}
