/*
 * Gathers a device id and its last-update time with a customer, a delivery person, an order list
 * and the latest dated position. None of these has an initializer, so each nested reference starts
 * null.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class Device
    {
        public string DeviceId { get; set; }

        public DateTime LastUpdated { get; set; }

        public Customer Customer { get; set; }

        public DeliveryPerson DeliveryPerson { get; set; }

        public List<Order> Orders { get; set; }

        public HistoricalDevicePosition LatestPosition { get; set; }
    }
}
