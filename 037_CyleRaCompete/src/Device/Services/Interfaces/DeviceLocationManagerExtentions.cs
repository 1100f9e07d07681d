/*
 * Lets callers temporarily change a location manager's desired accuracy and later undo the change.
 * A stack of displaced values is kept for each manager. ReplaceDesiredAccuracy pushes the current
 * value before setting the new one, and RestoreDesiredAccuracy pops and reapplies the most recent
 * value. Nested replace/restore pairs therefore unwind in reverse order, and the stacks are shared
 * by every caller through a static dictionary.
 */
using System;
using System.Collections.Generic;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    public static class DeviceLocationManagerExtentions
    {
        /// <summary>
        /// Keyed by the manager's equality. Entries are created on first use, and no code here
        /// removes them.
        /// </summary>
        private static IDictionary<IDeviceLocationManager, Stack<DeviceLocationAccuracy>> DesiredAccuracyStack { get; set; }

        static DeviceLocationManagerExtentions()
        {
            DesiredAccuracyStack = new Dictionary<IDeviceLocationManager, Stack<DeviceLocationAccuracy>>();
        }

        public static void ReplaceDesiredAccuracy(this IDeviceLocationManager locationManager, DeviceLocationAccuracy desiredAccuracy)
        {
            try
            {
                Stack<DeviceLocationAccuracy> accuracyStack = GetOrCreateDesiredAccuracyStack(locationManager);

                // The current value is pushed before it is overwritten, which is what lets the
                // matching restore bring it back.
                accuracyStack.Push(locationManager.DesiredAccuracy);
                locationManager.DesiredAccuracy = desiredAccuracy;
            }
            catch (InvalidOperationException) { }
        }

        public static void RestoreDesiredAccuracy(this IDeviceLocationManager locationManager)
        {
            try
            {
                Stack<DeviceLocationAccuracy> accuracyStack = GetOrCreateDesiredAccuracyStack(locationManager);

                // Stack.Pop throws InvalidOperationException on an empty stack, and the catch
                // absorbs it. A restore with no earlier replace therefore leaves the accuracy
                // unchanged.
                DeviceLocationAccuracy lastAccuracy = accuracyStack.Pop();
                locationManager.DesiredAccuracy = lastAccuracy;
            }
            catch (InvalidOperationException) { }
        }

        private static Stack<DeviceLocationAccuracy> GetOrCreateDesiredAccuracyStack(IDeviceLocationManager locationManager)
        {
            Stack<DeviceLocationAccuracy> accuracyStack;

            // The stack is created lazily on first use and stored, so later calls for the same
            // manager share it.
            if (!DesiredAccuracyStack.TryGetValue(locationManager, out accuracyStack))
            {
                accuracyStack = new Stack<DeviceLocationAccuracy>();
                DesiredAccuracyStack[locationManager] = accuracyStack;
            }

            return accuracyStack;
        }
    }
}
