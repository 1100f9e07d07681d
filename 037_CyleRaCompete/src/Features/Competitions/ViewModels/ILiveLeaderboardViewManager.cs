using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public interface ILiveLeaderboardViewManager : IProgressViewManager, IBaseViewManager
    {
        long CompetitionId { get; }

        void LeaderboardResponse(CompetitionDetail competition, List<BaseLeaderboardItem> items);

        void ShowCompetitionFormatInfo(string title, string message);

        void ShowPlayerScorecard(IRoundScorecardProvider scorecardProvider, PlayerInfo playerInfo);
    }
}
