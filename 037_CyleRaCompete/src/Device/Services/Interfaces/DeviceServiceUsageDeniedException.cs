/*
 * An Exception that carries no message or state; only its type tells it apart.
 */
using System;
using CyleRa.Compete.Device.Data.Interfaces;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    public class DeviceServiceUsageDeniedException : Exception
    {
        public DeviceServiceUsageDeniedException() { }
    }
}
