using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Competitions.ViewModels;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface IMyCompetitionsViewManager : IProgressViewManager, IBaseViewManager
    {
        void CompetitionsResponse(List<BaseCompetitionHomeItem> items);

        void LoadMoreMyCompetitionResponse(List<BaseCompetitionItem> items);

        void LoadMorePastCompetitionResponse(List<BaseCompetitionHomeItem> items);

        void RemoveLoadMoreMyCompetition();

        void ShowCloseCompetition(long competitionId);

        void ShowCompetitionDetail(long competitionId);

        void ShowLeaderboard(long competitionId);
    }
}
