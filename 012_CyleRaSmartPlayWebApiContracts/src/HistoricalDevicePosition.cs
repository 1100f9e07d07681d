/*
 * Extends DevicePosition with a Date, so each stored position carries a timestamp.
 */
using System;

namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class HistoricalDevicePosition : DevicePosition
    {
        public DateTime Date { get; set; }
    }
}
