namespace CyleRa.CoursePlay.Service.Account.Providers
{
    /// <summary>
    /// Signs requests to the scoring backend: the app key and a signature over a fresh timestamp.
    /// </summary>
    public interface IGpsConfigurationProvider
    {
        string AppKey { get; }

        string GenerateSignature(out string timeStamp);
    }
}
