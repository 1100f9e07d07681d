/*
 * Decides whether an app review prompt may be shown for a given action, tries to show it, and
 * sends feedback email text.
 */
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.ReviewApp
{
    public interface IReviewAppService
    {
        Task<bool> CanShowReviewAppAsync(ReviewAppAction reviewApp);

        Task<bool> IsAppReviewed();

        Task<bool> SendFeedbackEmailAsync(string body);

        Task TryToShowReviewAppAsync(ReviewAppAction reviewAppPlace);
    }

    /// <summary>
    /// The three places in the app from which a review prompt can be requested.
    /// </summary>
    public enum ReviewAppAction
    {
        GPSScoreTrackingRound,
        CompetitionScoreSubmission,
        CompetitionAward
    }
}
