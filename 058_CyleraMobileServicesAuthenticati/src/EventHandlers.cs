namespace Cylera.Mobile.Services.AuthenticationService
{
    /// <summary>
    /// Defines an event when the authentication succeeds
    /// </summary>
    /// <param name="sender">The object that triggered the event.</param>
    /// <param name="e">The authentication success event args.</param>
    public delegate void AuthenticationSuccessEventHandler(object sender, AuthenticationSuccessEventArgs e);

    /// <summary>
    /// Defines an event when the authentication fails
    /// </summary>
    /// <param name="sender">The object that triggered the event.</param>
    /// <param name="e">
    /// The authentication error event args.
    /// </param>
    public delegate void AuthenticationErrorEventHandler(object sender, AuthenticationErrorEventArgs e);

    /// <summary>
    /// Defines an event when a user logs out
    /// </summary>
    /// <param name="sender">The object that triggered the event.</param>
    /// <param name="e">The log out success event args.</param>
    public delegate void LogOutSuccessEventHandler(object sender, LogOutSuccessEventArgs e);

    /// <summary>
    /// Defines an event when the user creation is successful
    /// </summary>
    /// <param name="sender">The object that triggered the event</param>
    /// <param name="e">The user creation success event args</param>
    public delegate void CreateUserSuccessEventHandler(object sender, CreateUserSuccessEventArgs e);

    /// <summary>
    /// Defines an event when the user creation fails
    /// </summary>
    /// <param name="sender">The object that triggered the event</param>
    /// <param name="e">The user creation error event args</param>
    public delegate void CreateUserErrorEventHandler(object sender, CreateUserErrorEventArgs e);

    /// <summary>
    /// Defines an event when the user needs to log in after they created their account
    /// </summary>
    /// <param name="sender">The object that triggered the event</param>
    /// <param name="e">The event args</param>
    public delegate void AuthenticationRequiredEventHandler(object sender, System.EventArgs e);
}
