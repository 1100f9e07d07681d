namespace CyleRa.Model
{
    /// <summary>
    /// Tee-time search settings from the app's configuration file.
    /// </summary>
    public static class CyleRaSearchConstant
    {
        /// <summary>
        /// When true, the private-course filter and its deep link are not offered.
        /// </summary>
        public static bool HidePrivateCourseFilter { get; private set; } = CyleRaAppConfig.GetConfigValue(false, "hidePrivateCourseFilter");
    }
}
