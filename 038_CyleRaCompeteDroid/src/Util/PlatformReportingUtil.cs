/*
 * Android implementation of the device reporting helpers. HTTP handlers come from the Android
 * native message handler with the requested decompression, which defaults to GZip and Deflate, and
 * exceptions are sent to Firebase Crashlytics.
 */
using System;
using System.Net;
using System.Net.Http;
using Java.Lang;
using CyleRa.Compete.Util;
using Exception = System.Exception;

namespace CyleRa.Compete.Droid.Util
{
    public class PlatformReportingUtil : IDeviceReportingUtil
    {
        public HttpMessageHandler GetPlatformMessageHandler(DecompressionMethods methods = DecompressionMethods.GZip | DecompressionMethods.Deflate)
        {
            return new Xamarin.Android.Net.AndroidMessageHandler { AutomaticDecompression = methods };
        }

        public void ReportException(Exception ex, string extraMessage = "")
        {
            // Crashlytics records Java exceptions, so the managed exception is flattened into a
            // new Java exception whose message holds the extra text, the message and the managed
            // stack trace. A null ex leaves those parts empty.
            var nativeEx = new Java.Lang.Exception($"Message: {extraMessage}\t{ex?.Message}\nStack Trace: {ex?.StackTrace}");
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.RecordException(nativeEx);
        }
    }
}
