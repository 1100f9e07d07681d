namespace CyleRa.Business.Reviews.Feedback.Model
{
    /// <summary>
    /// The place in the app a feedback prompt is asked from.
    /// </summary>
    public enum FeedbackLocation
    {
        SmartPlay,
        SmartPlayFnBAddToCart,
        SmartPlayFnBOrder,
        SmartPlayPayCheckIn,
        SmartPlayPrepaidCheckIn
    }

    /// <summary>
    /// The steps of the feedback prompt.
    /// </summary>
    public enum FeedbackStep
    {
        FeedbackPrompt,
        SendFeedback,
        FeedbackSuccess,
        ClosePrompt
    }
}
