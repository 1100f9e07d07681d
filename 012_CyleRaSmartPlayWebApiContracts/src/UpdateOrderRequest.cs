/*
 * An order update that carries a new status, an optional delivery employee id and name, and a
 * product list.
 */
using System.Collections.Generic;

namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class UpdateOrderRequest
    {
        public OrderStatus Status { get; set; }

        public int? DeliveryEmployeeId { get; set; } = null;

        public string DeliveryEmployeeName { get; set; } = null;

        public List<Product> Products { get; set; }
    }
}
