namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The app's key and application id at the course data services.
    /// </summary>
    public interface ICourseServiceApiKeyProvider
    {
        string ApiKey { get; }

        int ApplicationId { get; }
    }
}
