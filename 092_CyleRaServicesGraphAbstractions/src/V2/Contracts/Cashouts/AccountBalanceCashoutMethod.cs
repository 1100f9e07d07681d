/*
 * Cashout method that targets an account balance, chosen by an integer balance type id.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Cashouts
{
    [DataContract]
    public class AccountBalanceCashoutMethod : CashoutMethodBase
    {
        [Required]
        [DataMember]
        public int AccountBalanceTypeID { get; set; }
    }
}
