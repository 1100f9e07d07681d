/*
 * Holds only a status; if it is never set, it is Placed, the enum's zero value.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class UpdateOrderStatusRequest
    {
        public OrderStatus Status { get; set; }
    }
}
