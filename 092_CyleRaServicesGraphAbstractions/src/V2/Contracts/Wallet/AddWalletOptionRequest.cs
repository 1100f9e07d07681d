using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Add wallet option
    /// </summary>
    [DataContract]
    public class AddWalletOptionRequest
    {
        /// <summary>
        /// Payment Method to add
        /// </summary>
        [DataMember()]
        [Required()]
        public CreditCardPaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// Whether the wallet option should be set as default
        /// </summary>
        [DataMember()]
        [Required()]
        public bool IsDefault { get; set; }
    }
}
