/*
 * Data contracts listing the payment types a channel offers, with the channel's currency code and
 * text format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class ChannelPaymentType
    {
        [DataMember]
        public IList<PaymentTypeRaw> PaymentTypes;

        [DataMember(Name = "ChannelID")]
        public int ChannelId { get; set; }
        [DataMember]
        public string TextFormat { get; set; }
        [DataMember]
        public string CurrencyCode { get; set; }
    }

    [DataContract]
    public class PaymentTypeRaw
    {
        /// <summary>
        /// Private, so only the serializer sees it: the wire integer is cast to and from
        /// PaymentType without checking that the value is defined.
        /// </summary>
        [DataMember]
        private int PaymentTypeId
        {
            get { return (int) PaymentType; }
            set { PaymentType = (PaymentType) value; }
        }

        [DataMember]
        public string Name { get; set; }

        public PaymentType PaymentType { get; set; }
    }
}
