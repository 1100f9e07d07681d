/*
 * Read-only social profile model. It loads the profile from the social profile service, stores it
 * with SetProfile and exposes average score, skill level, golf frequency and play style as display
 * strings built by SocialProfileUtil. Setting a profile runs DidSetProfile, which hands the
 * profile to the view manager. Authentication status is answered by the authentication service.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using System;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class SocialProfileViewModel : BasePersonalProfileViewModel<SocialProfile>, ISocialProfileViewModel
    {
        protected readonly ISocialProfileViewManager profileViewManager;
        protected readonly IAuthenticationService authenticationService;
        protected readonly ISocialProfileService socialProfileService;

        /// <summary>
        /// Each property is rebuilt from the current Profile on every read, always with the flag
        /// false.
        /// </summary>
        public string AverageScore => SocialProfileUtil.GetAverageScore(Profile, false);
        public string SkillLevel => SocialProfileUtil.GetSkillLevel(Profile, false);
        public string GolfFrequency => SocialProfileUtil.GetGolfFrequency(Profile, false);
        public string PlayStyle => SocialProfileUtil.GetPlayStyle(Profile, false);

        public SocialProfileViewModel(
            ISocialProfileViewManager profileViewManager,
            IAuthenticationService authenticationService,
            ISocialProfileService socialProfileService) : base(profileViewManager)
        {
            this.profileViewManager = profileViewManager ?? throw new ArgumentNullException(nameof(profileViewManager));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.socialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
        }

        public override Task<bool> IsAuthenticated() => authenticationService.IsAuthenticated();

        /// <summary>
        /// The forceReload flag is passed on to the service.
        /// </summary>
        protected override async Task<SocialProfile> GetProfile(bool forceReload)
        {
            // Storing the result through SetProfile notifies the view before the same object is
            // returned to the caller.
            var profile = await socialProfileService.GetSocialProfile(forceReload);
            SetProfile(profile);
            return profile;
        }

        /// <summary>
        /// The base handling runs before the view is told of the new profile.
        /// </summary>
        protected override void DidSetProfile()
        {
            base.DidSetProfile();
            profileViewManager.OnSocialProfileReceived(Profile);
        }
    }
}
