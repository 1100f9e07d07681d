using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// One payment sent with a purchase: a wallet card or a guest's card, and the amount.
    /// </summary>
    [DataContract]
    public class Payment
    {
        [DataMember]
        public SmartPlayPaymentDetail PaymentDetail { get; set; }

        [DataMember]
        public Amount Amount { get; set; }
    }

    /// <summary>
    /// Either a wallet option id (signed-in customer) or the card details typed in by a guest.
    /// CType names the server's payment contract type.
    /// </summary>
    [DataContract]
    public class SmartPlayPaymentDetail
    {
        [DataMember(Name = "__type", EmitDefaultValue = false)]
        public string CType { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? WalletOptionId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int BillingZip { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ExpirationMonth { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ExpirationYear { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string NameOnCard { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Number { get; set; }
    }
}
