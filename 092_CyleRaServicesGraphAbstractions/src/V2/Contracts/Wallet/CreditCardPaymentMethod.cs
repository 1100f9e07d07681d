using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Credit Card Payment Method
    /// </summary>
    [DataContract()]
    public class CreditCardPaymentMethod
    {
    }
}
