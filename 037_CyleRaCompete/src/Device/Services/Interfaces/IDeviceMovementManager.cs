/*
 * Movement updates run between StartUpdatingMovement and StopUpdatingMovement and reach callers
 * through both a Listener and the two events, carrying MovementData or an Exception.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Device.Data.Models;

#pragma warning disable 067

namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// Provides access to motion, rotation and attitude information.
    /// </summary>
    public interface IDeviceMovementManager : IBaseDeviceServiceManager
    {
        double UpdateInterval { get; set; }

        /// <summary>
        /// Settable as a whole and, being an IList, also editable in place by adding or removing
        /// transformers.
        /// </summary>
        IList<IDeviceDataTransformer<MovementData>> DataTransformers { get; set; }

        IDeviceMovementListener Listener { get; set; }

        event EventHandler<MovementData> MovementUpdated;

        event EventHandler<Exception> MovementUpdateFailed;

        bool IsUpdatingMovement { get; }

        void StartUpdatingMovement();

        void StopUpdatingMovement();
    }
}
