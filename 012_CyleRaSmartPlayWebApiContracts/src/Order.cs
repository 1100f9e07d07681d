/*
 * Describes an order: its id, a current status and a second status field, an optional delivery
 * employee, the time it was placed, its products and its delivery options.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class Order
    {
        public int Id { get; set; }

        public OrderStatus Status { get; set; }

        public OrderStatus StatusProgress { get; set; }

        /// <summary>
        /// Nullable, so an order can exist without a delivery employee id.
        /// </summary>
        public int? DeliveryEmployeeId { get; set; }

        public string DeliveryEmployeeName { get; set; }

        public DateTime PlacedDateTime { get; set; }

        public List<Product> Products { get; set; }

        public DeliveryOptions DeliveryOptions { get; set; }
    }
}
