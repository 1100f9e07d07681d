/*
 * Caches the state of the round being scored: its player rounds, competition, golf course, hole
 * features and side games. Each value has its own async getter and setter pair. ValueChanged is
 * the single event for listeners and carries a ValueChangeEventArgs. Which writes raise the event
 * is left to the implementation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Services.ScoringEngine.Interfaces
{
    public interface IRoundScoringCache
    {
        event EventHandler<ValueChangeEventArgs> ValueChanged;

        Task<PlayerRounds> GetPlayerRounds();
        Task SetPlayerRounds(PlayerRounds playerRounds);

        Task<CompetitionDetail> GetRoundCompetition();
        Task SetRoundCompetition(CompetitionDetail competition);

        Task<GolfCourse> GetRoundGolfCourse();
        Task SetRoundGolfCourse(GolfCourse golfCourse);

        Task<HoleFeatures> GetRoundHoleFeatures();
        Task SetRoundHoleFeatures(HoleFeatures holeFeatures);

        Task<IList<CasualPlaySideGameDetail>> GetRoundSideGames();
        Task SetRoundSideGames(IList<CasualPlaySideGameDetail> sideGames);
    }
}
