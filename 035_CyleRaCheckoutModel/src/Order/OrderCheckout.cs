/*
 * Request body for checking out an order: guest info, item details, payments, promotional codes,
 * donations and a return URL, each a data member. Details holds IItemDetail subclasses such as
 * tee-time and product details, and each of these names its own "__type".
 */
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Pay;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class OrderCheckout
    {
        [DataMember]
        public GuestInfo GuestInfo { get; set; }

        //See IItemDetail
        [DataMember]
        public IList<IItemDetail> Details { get; set; }

        [DataMember]
        public IList<PaymentInfo> PaymentInformation { get; set; }

        [DataMember]
        public IList<string> PromotionalCodes { get; set; }

        [DataMember]
        public IList<CharitableDonation> Donations { get; set; }

        [DataMember]
        public string ReturnUrl { get; set; }
    }
}
