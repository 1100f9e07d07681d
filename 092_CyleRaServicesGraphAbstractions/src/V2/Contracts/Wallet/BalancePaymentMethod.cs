using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Base of the payment methods that fund a balance.
    /// </summary>
    [DataContract()]
    public abstract class BalancePaymentMethod
    {
    }
}
