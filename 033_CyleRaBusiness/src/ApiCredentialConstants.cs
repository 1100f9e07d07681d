using CyleRa.Model;

namespace CyleRa.Business
{
    /// <summary>
    /// The API address and credentials in use: the shipped ones until the remote settings give
    /// others.
    /// </summary>
    public static class ApiCredentialConstants
    {
        public static string BaseUrl { get; set; } = CyleRaApiConstant.BaseUrl;

        public static string Username { get; set; } = CyleRaApiConstant.Username;

        public static string Password { get; set; } = CyleRaApiConstant.Password;
    }
}
