/*
 * Describes the device as the manufacturer and model from the platform Build values, followed by
 * the Android SDK level after a pipe.
 */
using Android.OS;
using CyleRa.Compete.Services.Common;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    public class DroidDeviceInfoService : BaseDeviceInfoService
    {
        public override string GetDeviceModelDescription()
        {
            return $"{Build.Manufacturer} {Build.Model} | Android SDK: {Build.VERSION.SdkInt}";
        }
    }
}
