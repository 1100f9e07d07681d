/*
 * Empty abstract root whose KnownType entries let the serializer resolve both concrete cashout
 * methods.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Cashouts
{
    [DataContract]
    [KnownType(typeof(BankAccountCashoutMethod))]
    [KnownType(typeof(AccountBalanceCashoutMethod))]
    public abstract class CashoutMethodBase
    {
    }
}
