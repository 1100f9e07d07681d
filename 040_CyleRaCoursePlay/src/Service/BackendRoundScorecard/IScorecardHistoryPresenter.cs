using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Service.BackendRoundScorecard
{
    /// <summary>
    /// The scorecard history screen: asks for pages, a round's detail and deletions, and shows
    /// what the manager answers.
    /// </summary>
    public interface IScorecardHistoryPresenter
    {
        event EventHandler<BoolEventArgs> QueryScorecardHistoryEvent;
        event EventHandler<IntEventArgs> QueryScorecardDetailEvent;
        event EventHandler<IntEventArgs> DeleteScorecardIdEvent;

        void UpdateLoadingUi();

        void RequireAuthentication(string title, string message, string action);
        void ShowNoScorecards(string title, string message, string action);

        void OnScorecardHistory(PagedList<RoundData> history);
        void OnScorecardDetail(RoundData round);
        void OnScorecardDeleted();
        void OnException(Exception exception);
    }
}
