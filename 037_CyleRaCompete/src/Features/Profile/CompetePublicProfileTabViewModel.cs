/*
 * Loads the social profile for the profile id the view manager reports and hands it to the view,
 * or shows an error when it cannot. Load shows busy on the UI thread and runs LoadAsync on the
 * thread pool. LoadAsync then posts either the data or the error, followed by clearing busy, each
 * through RunOnUiThread. Busy is set on the view manager directly rather than through IsLoading,
 * so ExecuteLoadingTask's guard does not see these loads.
 */
using Cylera.Social.Model;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Social.Services;
using System;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.Profile
{
    public class CompetePublicProfileTabViewModel : BaseViewModel
    {
        private ICompetePublicProfileTabViewManager ViewManager { get; set; }

		private IPlayerRoundsService RoundsService { get; }

		private IPlayerRoundStatsService StatsService { get; }

        private ISocialProfileService SocialProfileService { get; set; }

        private SocialProfile SocialProfile { get; set; }


        /// <summary>
        /// Contructor
        /// </summary>
        public CompetePublicProfileTabViewModel(
            ICompetePublicProfileTabViewManager viewManager,
            IPlayerRoundsService roundsService,
			IPlayerRoundStatsService statsService,
            ISocialProfileService socialProfileService) : base(viewManager)
        {
            this.ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));

			this.RoundsService = roundsService ?? throw new ArgumentNullException(nameof(roundsService));
			this.StatsService = statsService ?? throw new ArgumentNullException(nameof(statsService));

            this.SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(SocialProfileService));
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        public void Initilize()
        {

        }

        /// <summary>
        /// Load the data/view for the view model.
        /// </summary>
        public void Load()
        {
            RunOnUiThread(() => ViewManager.IsBusy(true));
            Task.Run(LoadAsync);
        }

        protected async Task LoadAsync()
        {
            try
            {
                SocialProfile = await SocialProfileService.GetSocialProfileById(ViewManager.ProfileId);
            }
            catch (Exception)
            {
                // Any failure of the fetch is folded into the null case, so the view gets
                // ShowError rather than an exception.
                SocialProfile = null;
            }

            if (SocialProfile != null)
            {
                RunOnUiThread(() => ViewManager.LoadData(SocialProfile));
            }
            else
            {
                RunOnUiThread(() => ViewManager.ShowError("Error"));
            }
            // Runs after either branch, so busy is cleared whether the load succeeded or failed.
            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        /// <summary>
        /// Drops the cached profile.
        /// </summary>
        public override void Dispose()
        {
            this.SocialProfile = null;
        }
    }
}
