namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The API credentials the remote config hands the app.
    /// </summary>
    public class APICredentialsConfig
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
