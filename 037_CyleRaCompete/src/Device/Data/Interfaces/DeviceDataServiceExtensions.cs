/*
 * Lets callers change a device data service's update interval for a while and later undo the
 * change. Each service gets its own stack in a shared static dictionary. ReplaceUpdateInterval
 * saves the current interval before it sets the new one. RestoreUpdateInterval pops the latest
 * saved value and applies it again, so paired calls nest like brackets.
 */
using System.Collections.Generic;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public static class DeviceDataServiceExtensions
    {
        static IDictionary<IDeviceDataService, Stack<double>> UpdateIntervalStack { get; set; }

        static DeviceDataServiceExtensions()
        {
            UpdateIntervalStack = new Dictionary<IDeviceDataService, Stack<double>>();
        }

        public static void ReplaceUpdateInterval(this IDeviceDataService deviceDataService, double updateInterval)
        {
            var stack = GetOrCreateUpdateIntervalStack(deviceDataService);

            try
            {
                // The push comes first so the old value is kept even if setting the new one
                // throws. Example: at 1.0, Replace(0.1) then Replace(0.05) leaves [1.0, 0.1]; two
                // restores give 0.1, then 1.0.
                stack.Push(deviceDataService.UpdateInterval);
                deviceDataService.UpdateInterval = updateInterval;
            }
            catch (System.InvalidOperationException)
            { }
        }

        public static void RestoreUpdateInterval(this IDeviceDataService deviceDataService)
        {
            var stack = GetOrCreateUpdateIntervalStack(deviceDataService);

            try
            {
                // Pop on an empty stack throws InvalidOperationException, which is swallowed, so a
                // restore without a matching replace leaves the interval unchanged.
                var updateInterval = stack.Pop();
                deviceDataService.UpdateInterval = updateInterval;
            }
            catch (System.InvalidOperationException)
            { }
        }

        static Stack<double> GetOrCreateUpdateIntervalStack(IDeviceDataService deviceDataService)
        {
            Stack<double> stack;
            if (!UpdateIntervalStack.TryGetValue(deviceDataService, out stack))
                UpdateIntervalStack[deviceDataService] = stack = new Stack<double>();

            return stack;
        }
    }
}
