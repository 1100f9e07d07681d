/*
 * Lists the developer menu entries; each value carries a Description attribute whose text can
 * serve as that entry's display label.
 */
using System.ComponentModel;

namespace CyleRa.Business.AppDebug.DeveloperMode
{
    public enum DeveloperModeItemType
    {
        [Description("App Center check for update")]
        AppUpdate,

        [Description("Geofence Logs")]
        GeofenceLogs,

        [Description("Device Logs")]
        DeviceLogs,

        [Description("Analytics Logs")]
        AnalyticsLogs,

        [Description("PMP Report Settings")]
        PmpReportSettings,

        [Description("App Entry Tutorial")]
        AppEntry,

        [Description("Simulated Crash")]
        SimulatedCrash,

        [Description("GooglePay")]
        AppleOrGooglePay
    }
}
