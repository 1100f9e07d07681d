using System;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.DataProcessing.Detectors
{
    /// <summary>
    /// Watches the movement manager for two sharp acceleration peaks close together (a double tap
    /// on the device) and raises Detected.
    /// </summary>
    public class DeviceDoubleTapDetector : IDisposable
    {
        private const double TapAccelerationThreshold = 2.5;
        private const double MinimumTapSpacingSeconds = 0.08;
        private const double MaximumTapSpacingSeconds = 0.5;

        private DateTime? lastTapTime;

        protected IDeviceMovementManager MovementManager { get; }

        public event EventHandler Detected;

        public DeviceDoubleTapDetector(IDeviceMovementManager movementManager)
        {
            MovementManager = movementManager ?? throw new ArgumentNullException(nameof(movementManager));
            MovementManager.MovementUpdated += OnMovementUpdated;
        }

        public void Dispose()
        {
            MovementManager.MovementUpdated -= OnMovementUpdated;
        }

        protected void OnMovementUpdated(object sender, MovementData movement)
        {
            var a = movement?.Acceleration;
            if (a == null) return;

            var magnitude = Math.Sqrt(a.Value.X * a.Value.X + a.Value.Y * a.Value.Y + a.Value.Z * a.Value.Z);
            if (magnitude < TapAccelerationThreshold) return;

            var now = movement.Time;
            if (lastTapTime is DateTime last)
            {
                var spacing = (now - last).TotalSeconds;
                if (spacing < MinimumTapSpacingSeconds) return;

                if (spacing <= MaximumTapSpacingSeconds)
                {
                    lastTapTime = null;
                    Detected?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }

            lastTapTime = now;
        }
    }
}
