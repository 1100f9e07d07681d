/*
 * Fills the personal profile card. If a user is signed in and both the user profile and the social
 * profile load, the view receives both; otherwise it is told to show the More menu option. Load
 * starts this work on the thread pool, and any other failure is reported through HandleError.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Compete.Base.ViewModels;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Features.Profile
{
    public class CompetePersonalProfileCardViewModel : BaseViewModel
    {
        private ICompetePersonalProfileCardViewManager ViewManager { get; set; }
        private IAuthenticationService AuthenticationService { get; set; }
        private ISocialProfileService SocialProfileService { get; set; }

        public CompetePersonalProfileCardViewModel(ICompetePersonalProfileCardViewManager viewManager, IAuthenticationService authenticationService, ISocialProfileService socialProfileService) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(AuthenticationService));
            SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(SocialProfileService));
        }

        public void Initilize()
        {

        }

        public void Load()
        {
            Task.Run(async () => await LoadAsync());
        }

        protected async Task LoadAsync()
        {
            IsBusy(true);

            try
            {
                var isAuthenticated = await AuthenticationService.IsAuthenticated();

                if (!isAuthenticated)
                {
                    // Not being signed in and a missing profile both raise
                    // AuthenticationRequiredException. Both therefore reach the catch that shows
                    // the More option instead of the general error handler.
                    throw new AuthenticationRequiredException(string.Empty);
                }

                var userProfile = await AuthenticationService.GetUserProfileAsync(false);

                var socialProfile = await SocialProfileService.GetSocialProfile(true);

                if(userProfile == null || socialProfile == null)
                {
                    throw new AuthenticationRequiredException(string.Empty);
                }

                // The view update is marshalled to the UI thread because LoadAsync runs on a
                // thread-pool thread.
                RunOnUiThread(() =>
                {
                    ViewManager.UpdateProfileData(userProfile, socialProfile);
                });
            }
            catch (AuthenticationRequiredException)
            {
                //Show 'More' menu option
                RunOnUiThread(() =>
                {
                    ViewManager.ShowMoreMenuOption();
                });
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            // Busy is cleared after both catches, so the indicator turns off on success, on the
            // More-menu path, and after a handled error.
            IsBusy(false);
        }
    }
}
