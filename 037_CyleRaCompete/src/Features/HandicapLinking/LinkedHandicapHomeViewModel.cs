using System;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;
using CyleRa.Social.Media;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// Loads the customer's link to a handicap index, and for a linked golfer the index detail and
    /// revisions, then hands them to the screen, which decides what to show.
    /// </summary>
    public class LinkedHandicapHomeViewModel : BaseViewModel
    {
        protected ILinkedHandicapHomeViewManager ViewManager { get; }

        protected IHandicapSyncService HandicapSyncService { get; }

        public AccessGolfer AccessGolfer { get; protected set; }

        public GolferDetail GolferDetail { get; protected set; }

        public HandicapHistory HandicapHistory { get; protected set; }

        public LinkedHandicapHomeViewModel(ILinkedHandicapHomeViewManager viewManager)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            HandicapSyncService = Locator.Get<IHandicapSyncService>();
        }

        public void Initialize()
        {
            ExecuteLoadingTask(async () =>
            {
                await LoadAsync();
                var userImageUrl = await GetUserImageUrlAsync();
                RunOnUiThread(() => ViewManager.ReloadUI(AccessGolfer, GolferDetail, userImageUrl, HandicapHistory));
            });
        }

        /// <summary>
        /// The detail and revisions are fetched only for a golfer whose link is not pending.
        /// </summary>
        protected async Task LoadAsync()
        {
            AccessGolfer = await HandicapSyncService.GetAccessGolferAsync();
            GolferDetail = null;
            HandicapHistory = null;

            if (AccessGolfer == null || AccessGolfer.AccessStatus == AccessStatus.LinkingPending)
            {
                return;
            }

            GolferDetail = await HandicapSyncService.GetGolferDetailAsync(AccessGolfer.GolferId);
            HandicapHistory = await HandicapSyncService.GetHandicapHistoryAsync(AccessGolfer.GolferId);
        }

        protected async Task<string> GetUserImageUrlAsync()
        {
            var profile = await Locator.Get<ISocialProfileService>().GetSocialProfile(false);
            return Locator.Get<IBitmapPhotoRepository>().GetPhotoWebUrl(profile?.AvatarUrl);
        }

        public void StartRoundClick()
        {
            RunOnUiThread(ViewManager.ShowStartRound);
        }
    }
}
