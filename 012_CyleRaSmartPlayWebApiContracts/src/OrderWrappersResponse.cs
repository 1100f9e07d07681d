/*
 * A flat order view that joins an order id and status with the device id, the customer and the
 * latest timestamped position.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class OrderWrappersResponse
    {
        public int Id { get; set; }

        public OrderStatus Status { get; set; }

        public string DeviceId { get; set; }

        public Customer Customer { get; set; }

        public HistoricalDevicePosition LatestPosition { get; set; }
    }
}
