using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Add a Bank Account
    /// </summary>
    [DataContract]
    public class AddBankAccountRequest
    {
        /// <summary>
        /// The number of the bank account.
        /// </summary>
        [DataMember()]
        [Required]
        [StringLength(20)]
        [RegularExpression(@"^[0-9]*$", ErrorMessage = "{0} must be numeric.")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// The routing number for the bank.
        /// </summary>
        [DataMember()]
        [Required]
        [StringLength(9, MinimumLength = 9)]
        [RegularExpression(@"^[0-9]*$", ErrorMessage = "{0} must be numeric.")]
        public string RoutingNumber { get; set; }

        /// <summary>
        /// The Name of the Account
        /// </summary>
        [DataMember()]
        [Required]
        [StringLength(100)]
        public string NameOnAccount { get; set; }

        /// <summary>
        /// Bank Account Type
        /// </summary>
        [DataMember()]
        [Required]
        public BankAccountType BankAccountType { get; set; }

        /// <summary>
        /// The name of the bank account.
        /// </summary>
        [DataMember()]
        [Required]
        [StringLength(100)]
        public string FriendlyName { get; set; }

        /// <summary>
        /// The currency code for the bank account.
        /// </summary>
        [DataMember()]
        [Required]
        public string CurrencyCode { get; set; }
    }
}
