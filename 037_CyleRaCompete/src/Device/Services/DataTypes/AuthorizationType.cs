namespace CyleRa.Compete.Device.Services.DataTypes
{
    /// <summary>
    /// WhenInUse is an alias of Default, both zero, so one switch cannot list both as cases.
    /// </summary>
    public enum AuthorizationType
    {
        /// <summary>
        /// Default authorization. Prefer when in use authorization if avaliable.
        /// </summary>
        Default,

        /// <summary>
        /// Allows access to user data when the app is in use.
        /// </summary>
        WhenInUse = Default,

        /// <summary>
        /// Allows access to user data at any time while the app is running in the foreground or in the background.
        /// </summary>
        Always
    }
}
