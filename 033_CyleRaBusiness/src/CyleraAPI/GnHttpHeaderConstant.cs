namespace CyleRa.Business.CyleraApi
{
    /// <summary>
    /// This class contains global constants related to http headers. These headers go outbound as part of a request to a service.
    /// 
    /// NOTE: Microservice APIs don't respect HTTP header case. (ie: "GN_Platform" will be interpretted the same as "gn_platform" etc.) 
    /// So, please try not to add new headers with the same name (ignoring case) as an existing header.
    /// </summary>
	public static class GnHttpHeaderConstant
	{
        /// <summary>
        /// CyleRaMessageHandler sends this with value "true" on every request. AddHeader replaces
        /// a header with the same exact name, but a name differing only in case is added as a
        /// separate header, which services would read as the same header.
        /// </summary>
        public const string AdvancedErrorCodesHeader = "AdvancedErrorCodes";

        // Unique Id, determined per device by device library. Used for analytics. (Do not confuse with DeviceToken which should be pushed to mobile service APIs, while this header id should not.)
        public const string GnDeviceSessionIdHeader = "GN_DeviceSessionId";

        // Contains booking source campaign data to track the source of reservations from microservices we call from mobile app.
        public const string QuickLinksMetadataHeader = "GN_QuickLinksMetadata";

        /// <summary>
        /// Basic authentication credential for calls from mobile app to microservices.
        /// </summary>
        public const string GnApiUserNameHeader = "UserName";

        /// <summary>
        /// Basic authentication credential for calls from mobile app to microservices.
        /// </summary>
        public const string GnApiPasswordHeader = "Password";

        /// <summary>
        /// Name of application making call submitted for analytics and logging
        /// </summary>
        public const string GnApiApplicationNameHeader = "ApplicationName";

        /// <summary>
        /// Platform submitted for analytics and logging
        /// </summary>
        public const string GnApiPlatformHeader = "GN_Platform";

        /// <summary>
        /// App version submitted for analytics and logging
        /// </summary>
        public const string GnApiAppVersionHeader = "GN_Version";
    }
}
