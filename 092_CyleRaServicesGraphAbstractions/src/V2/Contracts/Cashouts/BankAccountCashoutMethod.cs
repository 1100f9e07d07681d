/*
 * Cashout method that pays out to a bank account identified by an integer id.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Cashouts
{
    [DataContract]
    public class BankAccountCashoutMethod : CashoutMethodBase
    {
        [Required]
        [DataMember]
        public int BankAccountId { get; set; }
    }
}
