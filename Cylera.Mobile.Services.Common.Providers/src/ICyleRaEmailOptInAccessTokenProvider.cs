namespace Cylera.Mobile.Services.Common.Providers
{
    /// <summary>
    /// The access token sent with an email opt-in.
    /// </summary>
    public interface ICyleRaEmailOptInAccessTokenProvider
    {
        string AccessToken { get; }
    }
}
