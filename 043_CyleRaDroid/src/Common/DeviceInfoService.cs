/*
 * Builds a readable device description and keeps small string values in the app's private
 * "UserPreferences" shared preferences, read back synchronously and written with Apply.
 */
using System;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Business.Common;
using Xamarin.Essentials;

namespace CyleRa.Droid.Common
{
    public class DeviceInfoService : BaseDeviceInfoService
    {
        protected const string PreferencesKey = "UserPreferences";
        public override string GetDeviceModelDescription()
        {
            var manufacturer = Android.OS.Build.Manufacturer;
            var deviceModel = Android.OS.Build.Model;
            var androidVersion = Android.OS.Build.VERSION.SdkInt.ToString();

            CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
            TextInfo ti = cultureInfo.TextInfo;

            var deviceModelDescription = deviceModel;
            // If the model already starts with the manufacturer, only the model is used. Otherwise
            // maker "acme", model "X1" and SDK 30 give "acme - X1 | Sdk: 30", which the current
            // culture's title casing turns into "Acme - X1 | Sdk: 30".
            if (!deviceModel.StartsWith(manufacturer, StringComparison.OrdinalIgnoreCase))
            {
                deviceModelDescription = $"{manufacturer} - {deviceModel} | Sdk: {androidVersion}";
            }
            return ti.ToTitleCase(deviceModelDescription);
        }

        public override string ReadInstantCachedKey(string key)
        {
            // Returns null when the key has never been saved.
            return Application.Context.GetSharedPreferences(PreferencesKey, FileCreationMode.Private).GetString(key, null);
        }

        public override void SaveKeyInInstantCache(string key, string value)
        {
            var prefsEditor = Application.Context.GetSharedPreferences(PreferencesKey, FileCreationMode.Private).Edit();
            prefsEditor.PutString(key, value);
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background, so a read right after it sees the new value.
            prefsEditor.Apply();
        }
    }
}
