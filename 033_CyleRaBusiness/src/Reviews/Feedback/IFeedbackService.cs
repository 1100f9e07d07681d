using CyleRa.Business.Reviews.Feedback.Model;

namespace CyleRa.Business.Reviews.Feedback
{
    public interface IFeedbackService
    {
        FeedbackLocation FeedbackLocation { get; set; }
        string IS_USER_FEEDBACK_NEEDED_KEY { get; }
        string PROMPT_CLOSED_WITH_NO_FEEDBACK_GIVEN_KEY { get; }
        string STORED_FACILITY_ID_KEY { get; }
    }
}
