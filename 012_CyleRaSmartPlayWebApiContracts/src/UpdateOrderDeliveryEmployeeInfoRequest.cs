/*
 * Names the delivery employee by integer id and display name.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class UpdateOrderDeliveryEmployeeInfoRequest
    {
        public int DeliveryEmployeeId { get; set; }

        public string DeliveryEmployeeName { get; set; }
    }
}
