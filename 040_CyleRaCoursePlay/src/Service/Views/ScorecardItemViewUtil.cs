using System.Globalization;
using System.Linq;
using CyleRa.CoursePlay.Scoring;

namespace CyleRa.CoursePlay.Service.Views
{
    /// <summary>
    /// Fills a row of the scorecard history from a saved round: its scoring format and the user's
    /// strokes (the hole results without a friend). A saved round carries no date, so none shows.
    /// </summary>
    public static class ScorecardItemViewUtil
    {
        public static void SetUi(IScorecardItemView view, RoundData round)
        {
            view.ScoringTypeText = ScoringType.GetDisplayName(round.ScoringType);
            var userHoles = round.HoleSummaries?.Where(h => h.FriendId == null).ToList();
            view.ScoreText = userHoles == null || userHoles.Count == 0 ? string.Empty : userHoles.Sum(h => h.Score).ToString(CultureInfo.CurrentCulture);
            view.DateVisibility = false;
        }
    }
}
