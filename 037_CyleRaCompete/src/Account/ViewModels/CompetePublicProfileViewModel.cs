/*
 * Shows a user's public profile and adds a handicap text taken from a separately cached
 * UserProfile. IsAuthenticated asks the base class whether someone is signed in, then loads or
 * clears that UserProfile from the authentication service. UserHandicapText reads the cache, so it
 * returns "-" until IsAuthenticated has completed with true. The avatar URL and initials come from
 * the base class's Profile instead.
 */
using CyleRa.Compete.Alerts.Util;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Social.Services;
using Cylera.Social.Services;
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Util;
using CyleRa.Compete.Bootstrapping;

namespace CyleRa.Compete.Account.ViewModels
{
    public class CompetePublicProfileViewModel : PublicProfileActionViewModel
    {
        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected UserProfile UserProfile { get; set; }

        public string UserPhotoUrl => PhotoRepository.GetPhotoWebUrl(Profile?.AvatarUrl);

        public string UserInitialsText => Profile?.FormatNameInitials();

        public string UserHandicapText {
            get {
                // Non-negative values are shown as-is, and negative ones get a plus sign and no
                // minus: 5 gives "5" and -2 gives "+2". A null profile or handicap fails both
                // tests and falls through to "-".
                if (UserProfile?.Handicap >= 0)
                {
                    return UserProfile?.Handicap.Value.ToString();
                }         
                else if (UserProfile?.Handicap != null)
                {
                    return $"+{Math.Abs(UserProfile.Handicap.Value)}";
                }
                return "-";
            }
        }

        public CompetePublicProfileViewModel(
            IPublicUserProfileActionViewManager profileActionViewManager,
            IAuthenticationService authenticationService,
            ISocialProfileService socialProfileService,
            IFriendRequestService friendRequestService,
            ISocialGeneralProviderService generalProviderService,
            IBitmapPhotoRepository photoRepository)
            : base(profileActionViewManager, authenticationService, socialProfileService, friendRequestService, generalProviderService)
        {
            // A missing photo repository fails construction at once rather than on the first
            // UserPhotoUrl read.
            PhotoRepository = photoRepository
                              ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        public override async Task<bool> IsAuthenticated()
        {
            var isAuth = await base.IsAuthenticated();
            // The profile is reloaded on every check and cleared when signed out, so handicap text
            // from an earlier sign-in is not kept.
            if (isAuth)
            {
                UserProfile = await authenticationService.GetUserProfileAsync(false);
            }
            else 
            {
                UserProfile = null;
            }
            return isAuth;
        }
    }
}
