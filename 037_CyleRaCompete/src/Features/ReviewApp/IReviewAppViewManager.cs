using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.ReviewApp
{
    /// <summary>
    /// The pages of the rate-the-app dialog.
    /// </summary>
    public enum ReviewAppLayout
    {
        FIRST_VIEW,
        SENT_FEEDBACK,
        FEEDBACK_SUCCESS,
    }

    public interface IReviewAppViewManager : IProgressViewManager, IBaseViewManager
    {
        void ShowFeedbackSuccessView();

        void ShowReviewApp();

        void ShowSendFeedback();

        void BackToHomeView();

        void GotoView(ReviewAppLayout reviewAppView);
    }
}
