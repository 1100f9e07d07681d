/*
 * Concrete stats page that builds its view model from injected services for one round type. The
 * round-type constructor also writes the type into Arguments so it survives Android recreating the
 * page through the parameterless constructor.
 */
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
        /// Android makes the page again through this constructor; roundType then comes from the
        /// arguments that the round-type constructor set.
        /// </summary>
        public StatsDetailFragment()
        {
        }

        public StatsDetailFragment(RoundType roundType)
        {
            this.roundType = roundType;            
            Arguments = new Android.OS.Bundle();
            Arguments.PutInt(nameof(RoundType), (int)roundType);
        }

        public StatsDetailFragment(long roundId)
        {
            this.roundId = roundId;
        }

        protected override CoursePlayStatsViewModel CreateViewModel()
        {
            var authenticationService = Bootstrapping.Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>();
            var playerRoundStatsService = Bootstrapping.Locator.Get<IPlayerRoundStatsService>();

            // Arguments win when present. After recreation the field is back to its default but
            // the bundle still holds the type, while with no Arguments the field value is used.
            roundType = (RoundType)(Arguments?.GetInt(nameof(RoundType)) ?? (int)roundType);
            return new CoursePlayStatsViewModel(this, authenticationService, playerRoundStatsService, roundType);
        }
    }
}
