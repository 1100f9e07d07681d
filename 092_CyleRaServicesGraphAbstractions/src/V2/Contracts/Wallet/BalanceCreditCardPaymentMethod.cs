using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Balance Credit Card Payment Method
    /// </summary>
    [DataContract()]
    public class BalanceCreditCardPaymentMethod: BalancePaymentMethod
    {
        /// <summary>
        /// Card verification code
        /// </summary>
        [DataMember()]
        public string CVV { get; set; }

        /// <summary>
        /// Card type identifier
        /// </summary>
        [DataMember()]
        public int? CardTypeId { get; set; }

        /// <summary>
        /// Card number
        /// </summary>
        [DataMember()]
        [Required()]
        public string CardNumber { get; set; }

        /// <summary>
        /// Name on the card
        /// </summary>
        [DataMember()]
        [Required()]
        public string NameOnCard { get; set; }

        /// <summary>
        /// Card expiration month
        /// </summary>
        [DataMember()]
        [Required()]
        [RegularExpression("^(0?[1-9]|1[012])$")]
        public string ExpirationMonth { get; set; }

        /// <summary>
        /// Card expiration year
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(2)]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Billing Address for the card
        /// </summary>
        [DataMember()]
        [Required()]
        public Address Address { get; set; }
    }
}
