using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Features.CoursePlay.ViewModels.Stats;
using CyleRa.Compete.Services.GraphApi.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    public class StatsDetailFragment : BaseStatsDetailFragment
    {
        protected RoundType roundType;
        protected long? roundId;

        /// <summary>
        /// Only the round-type constructor sets roundType. With the roundId constructor, roundType
        /// keeps its default value.
        /// </summary>
        public StatsDetailFragment(RoundType roundType)
        {
            this.roundType = roundType;            
        }

        public StatsDetailFragment(long roundId)
        {
            this.roundId = roundId;
        }

        protected override CoursePlayStatsViewModel CreateViewModel()
        {
            var authenticationService = Bootstrapping.Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>();
            var playerRoundStatsService = Bootstrapping.Locator.Get<IPlayerRoundStatsService>();

            // roundId is not passed on, so the view model receives only the round type.
            return new CoursePlayStatsViewModel(this, authenticationService, playerRoundStatsService, roundType);
        }
    }
}
