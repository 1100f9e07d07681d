/*
 * Account wallet entry holding a number, an active flag, an optional expiry, a Money balance and
 * LastFour. Unlike the other payment options, it has neither a "__type" tag nor a DataContract
 * attribute.
 */
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayOption
{
    public class AccountPaymentOption : PaymentOptionBase
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public DateTime? ExpiredOn { get; set; }

        [DataMember]
        public Money Balance { get; set; }

        [DataMember]
        public string LastFour { get; set; }
    }
}
