/*
 * Supplies the concrete invitations screen. It builds InvitationViewModel from services resolved
 * through Locator and answers the base fragment's navigation and login-overlay requests.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Features.Authentication.Views;
using CyleRa.Compete.Droid.Features.Competitions;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Features.Invites.ViewManagers;
using CyleRa.Compete.Features.Invites.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Invites.Interfaces;
using CyleRa.Social.Media;

using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.Invites.Fragments
{
	public class InvitationFragment : BaseInvitationFragment
	{
		/// <summary>
		/// Resolved on every call, so each new view model gets the locator's current instances.
		/// </summary>
		protected override InvitationViewModel CreateViewModel()
		{
			var service = Locator.Get<ICompeteInvitationService>();
			var imageRepository = Locator.Get<IBitmapPhotoRepository>();
			var authService = Locator.Get<IAuthenticationService>();
			return new InvitationViewModel(this, service, imageRepository, authService);
		}

		public static InvitationFragment NewInstance()
		{
			var fragment = new InvitationFragment();
			return fragment;
		}

        /// <summary>
        /// Opens the competition detail screen for the invitation's competition id.
        /// </summary>
        public override void ShowInviteDetails(long compId)
        {
			CompetitionDetailActivity.ShowCompetitionDetails(this.Context, compId);
        }

        /// <summary>
        /// Shows the login overlay tagged with FeatureItem.Invites when show is true, and dismisses
        /// it otherwise.
        /// </summary>
        protected override void ShowOrHideLoginScreenMessage(bool show)
        {
			if (show)
            {
				LoginOverlayView.PresentLoginOverlay(this, FeatureItem.Invites);
            }
            else
            {
				LoginOverlayView.DismissLoginOverlay(this);
            }
        }
    }
}
