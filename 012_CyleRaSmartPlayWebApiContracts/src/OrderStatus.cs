/*
 * Order states, numbered 0 to 6 in the order they are declared, plus two aliases.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public enum OrderStatus
    {
        Placed,
        Preparing,
        OutForDelivery,
        Delivered,
        Closed,
        Accepted,
        Cancelled,
        /// <summary>
        /// Same value as Preparing (1); Completed likewise equals Delivered (3).
        /// </summary>
        Prepairing = Preparing,
        Completed = Delivered
    }
}
