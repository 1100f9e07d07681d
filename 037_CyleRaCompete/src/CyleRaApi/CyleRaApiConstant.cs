namespace CyleRa.Compete.CyleRaApi
{
    /// <summary>
    /// The API credentials in use, set from the remote config once it has been read.
    /// </summary>
    public static class CyleRaApiConstant
    {
        public static string USERNAME { get; set; }

        public static string PASSWORD { get; set; }
    }
}
