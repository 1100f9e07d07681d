/*
 * Requests a cashout of a Money amount. The method is declared as the abstract base, so the
 * concrete bank-account or account-balance subtype is carried through KnownType resolution.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet;
using Golf.Abstractions.Models.Money;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Cashouts
{
    [DataContract]
    public class CashoutRequest
    {
        [Required]
        [DataMember]
        public CashoutMethodBase CashoutMethod { get; set; }

        [Required]
        [DataMember]
        public Money CashoutAmount { get; set; }
    }
}
