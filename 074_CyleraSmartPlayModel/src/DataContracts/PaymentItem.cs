using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// The payments an order was paid with.
    /// </summary>
    [DataContract]
    public class OrderPayment
    {
        [DataMember]
        public IList<PaymentItem> PaymentItems { get; set; }
    }

    /// <summary>
    /// One payment of an order; CreditCard is null for payments made without a card.
    /// </summary>
    [DataContract]
    public class PaymentItem
    {
        [DataMember]
        public PaymentMethod Method { get; set; }

        [DataMember]
        public Money Amount { get; set; }

        [DataMember]
        public PaymentCreditCard CreditCard { get; set; }
    }

    [DataContract]
    public class PaymentMethod
    {
        [DataMember]
        public string Name { get; set; }
    }

    [DataContract]
    public class PaymentCreditCard
    {
        /// <summary>
        /// The masked card number; its last four digits are shown.
        /// </summary>
        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public CreditCardType Type { get; set; }
    }

    [DataContract]
    public class CreditCardType
    {
        [DataMember]
        public string Name { get; set; }
    }
}
