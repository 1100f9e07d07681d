using System.Collections.Generic;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow
{
    /// <summary>
    /// The "ready to play" summary of a new round, told the round's side games when they load.
    /// </summary>
    public interface IRoundSummarySetupViewManager : IBaseViewManager
    {
        void UpdateUi(IList<CasualPlaySideGameDetail> sideGames);
    }
}
