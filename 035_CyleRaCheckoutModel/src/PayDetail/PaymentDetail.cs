/*
 * One recorded payment, with its amount, date, method and status, plus one slot per payment kind
 * for the matching charge detail. Each slot is a separate reference, and nothing here checks how
 * many of them are set, so a reader should test each one for null.
 */
using CyleRa.Mobile.Models.DataContracts;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayDetail
{
    [DataContract]
    public class PaymentDetail
    {
        [DataMember]
        public AmazonPaymentDetail AmazonPayment { get; set; }

        [DataMember]
        public CreditCardPaymentDetail CreditCardPayment { get; set; }

        [DataMember]
        public GiftCardPaymentDetail GiftCardPayment { get; set; }

        /// <summary>
        /// Sent under the name "AccountBalancePaymentDetail", not under the property name as the
        /// sibling slots are.
        /// </summary>
        [DataMember(Name = "AccountBalancePaymentDetail")]
        public AccountBalancePaymentDetail AccountBalancePayment { get; set; }

        [DataMember]
        public MasterPassPaymentDetail MasterPassPayment { get; set; }

        [DataMember]
        public Money PaymentAmount { get; set; }

        [DataMember]
        public DateTime PaymentDate { get; set; }

        [DataMember]
        public string PaymentMethod { get; set; }

        [DataMember]
        public string PaymentStatus { get; set; }
    }
}
