/*
 * An Exception subclass that adds no state, only a parameterless constructor and a message
 * constructor.
 */
using System;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    public class DeviceMovementManagerException : Exception
    {
        public DeviceMovementManagerException() : base() { }

        public DeviceMovementManagerException(string message) : base(message) { }
    }
}
