/*
 * Contract for the competitions home view: it refreshes for the sign-in state, shows the loaded
 * home items and a notification count, and navigates to creation, search, detail, leaderboard,
 * close, settings, login or a titled URL.
 */
using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Competitions.ViewModels;

namespace CyleRa.Compete.Competitions.ViewManagers
{
    public interface ICompetitionsViewManager : IBaseViewManager, IProgressViewManager
    {
        void UpdateUi(bool isAuthenticated);

        void LoadDataResponse(List<BaseCompetitionHomeItem> listItems);

        void ShowCreateCompetition();

        void ShowMyCompetitions();

        void ShowCompetitionDetail(long id);

        void ShowLogin();

        void ShowSearchCompetitions();

        void ShowAppSettings();

        void ShowCloseCompetition(long id);

        void ShowLeaderboard(long id);

        void SetNotificationCount(int count, bool hideCount);

        void ShowSearchByArea();

        void OpenUrl(string actionUrl, string title);
    }
}
