namespace CyleRa.Business.Reviews.Feedback
{
    /// <summary>
    /// Opens the platform's feedback (store review) screen.
    /// </summary>
    public interface IFeedbackAppPresenter
    {
        void PlatformPresentFeedbackApp();
    }
}
