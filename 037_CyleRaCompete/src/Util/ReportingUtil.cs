using System;
using System.Net;
using System.Net.Http;

namespace CyleRa.Compete.Util
{
    /// <summary>
    /// What the platform provides for reporting: its HTTP handler and its crash reporter.
    /// </summary>
    public interface IDeviceReportingUtil
    {
        HttpMessageHandler GetPlatformMessageHandler(DecompressionMethods methods = DecompressionMethods.GZip | DecompressionMethods.Deflate);

        void ReportException(Exception ex, string extraMessage = "");
    }

    /// <summary>
    /// Hands reports to the platform's reporting util, which the app sets at start.
    /// </summary>
    public static class ReportingUtil
    {
        /// <summary>
        /// The secure cache key under which the developer-mode network log is kept.
        /// </summary>
        public const string NETWORKCACHEKEY = "CompeteNetworkLog";

        public static IDeviceReportingUtil DeviceReportingUtil { get; set; }

        public static void ReportException(Exception ex, string extraMessage = "")
        {
            DeviceReportingUtil?.ReportException(ex, extraMessage);
        }

        /// <summary>
        /// The platform's handler, or the default one when no platform util is set.
        /// </summary>
        public static HttpMessageHandler GetPlatformMessageHandler()
        {
            return DeviceReportingUtil?.GetPlatformMessageHandler() ?? new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
        }
    }
}
