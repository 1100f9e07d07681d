/*
 * Callback pair for movement managers; each passes the calling IDeviceMovementManager, so one
 * listener can serve several managers and tell them apart.
 */
using System;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    public interface IDeviceMovementListener
    {
        void MovementUpdated(
            IDeviceMovementManager movementManager,
            MovementData movement);

        void MovementUpdateFailed(
            IDeviceMovementManager movementManager,
            Exception error);
    }
}
