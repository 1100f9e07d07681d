using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow
{
    /// <summary>
    /// Summary of the round about to be played: reads the round's side games from the scoring
    /// cache, so games added on the modify-round screen show when the summary reloads.
    /// </summary>
    public class RoundSummarySetupViewModel : BaseViewModel
    {
        protected IRoundSummarySetupViewManager ViewManager { get; }
        protected IRoundScoringCache RoundScoringCache { get; }

        public IList<CasualPlaySideGameDetail> SideGames { get; protected set; }

        public RoundSummarySetupViewModel(IRoundSummarySetupViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundScoringCache = Locator.Get<IRoundScoringCache>();
        }

        public void Initialize()
        {
            ReloadAsync();
        }

        public async Task ReloadAsync()
        {
            try
            {
                SideGames = await RoundScoringCache.GetRoundSideGames() ?? new List<CasualPlaySideGameDetail>();
                RunOnUiThread(() => ViewManager.UpdateUi(SideGames));
            }
            catch (Exception e)
            {
                HandleError(e);
            }
        }
    }
}
