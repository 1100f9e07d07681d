using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Balance Bank Account Payment Method
    /// </summary>
    [DataContract()]
    public class BalanceBankAccountPaymentMethod: BalancePaymentMethod
    {
        /// <summary>
        /// AccountNumber
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(20)]
        [RegularExpression(@"^[0-9]*$", ErrorMessage = "{0} must be numeric.")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// RoutingNumber
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(9, MinimumLength = 9)]
        [RegularExpression(@"^[0-9]*$", ErrorMessage = "{0} must be numeric.")]
        public string RoutingNumber { get; set; }

        /// <summary>
        /// The Name of the Account
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(100)]
        public string BillingName { get; set; }

        /// <summary>
        /// Bank Account Type
        /// </summary>
        [DataMember()]
        [Required()]
        public BankAccountType BankAccountType { get; set; }

        /// <summary>
        /// OrderDescription
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(100)]
        public string OrderDescription { get; set; }
    }
}
