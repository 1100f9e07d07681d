/*
 * HTTP header names kept as compile-time constants. A const value is copied into each calling
 * assembly at build time, so changing one needs its callers rebuilt.
 */
namespace CyleRa.Compete.Services.CyleRaAPI
{
    public static class GnHttpHeaderConstant
    {
        public const string AdvancedErrorCodesHeader = "AdvancedErrorCodes";

        public const string GnDeviceSessionIdHeader = "Compete_DeviceSessionId";

        public const string QuickLinksMetadataHeader = "Compete_QuickLinksMetadata";

        public const string GnApiUserNameHeader = "UserName";

        public const string GnApiPasswordHeader = "Password";

        public const string GnApiApplicationNameHeader = "ApplicationName";

        public const string GnApiPlatformHeader = "Compete_Platform";

        public const string GnApiAppVersionHeader = "Compete_Version";
    }
}
