/*
 * Edits the social profile in the same pass as the customer editor. UpdateProfile drops repeat
 * calls while isUpdating is set, then checks authentication, truncates the biography, validates,
 * saves through the social profile service and reports results from a thread-pool task.
 * DidSetProfile stores the biography seen at the last load or save. ValidateProfile sends the
 * biography to the remote filter only when it is non-empty and differs from that stored text.
 */
using Cylera.Social.Model;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.ViewModels.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class SocialProfileEditViewModel : SocialProfileViewModel
    {
        protected readonly ISocialProfileEditViewManager profileEditViewManager;
        protected readonly SocialProfileValidationService profileValidationService;

        protected volatile bool isUpdating = false;

        protected string OriginalBioText { get; private set; }

        public SocialProfileEditViewModel(
            ISocialProfileEditViewManager profileEditViewManager,
            IAuthenticationService authenticationService,
            ISocialProfileService socialProfileService,
            SocialProfileValidationService profileValidationService) : base(profileEditViewManager, authenticationService, socialProfileService)
        {
            this.profileEditViewManager = profileEditViewManager ?? throw new ArgumentNullException(nameof(profileEditViewManager));
            this.profileValidationService = profileValidationService ?? throw new ArgumentNullException(nameof(profileValidationService));
        }

        public virtual void UpdateProfile()
        {
            if (isUpdating) return;
            isUpdating = true;

            Task.Run(async () =>
            {
                profileEditViewManager.IsBusy(this, true);
                try
                {
                    // Early exits reset isUpdating and the busy state themselves, because
                    // returning skips the reset at the end of the task.
                    if (!await IsAuthenticated())
                    {
                        isUpdating = false;
                        profileEditViewManager.OnNotAuthenticated();
                        profileEditViewManager.IsBusy(this, false);
                        return;
                    }

                    SanitizeProfile();
                    if (!await ValidateProfile())
                    {
                        isUpdating = false;
                        profileEditViewManager.IsBusy(this, false);
                        return;
                    }

                    // SetProfile on the saved result refreshes OriginalBioText, so an unchanged
                    // biography is not checked again on the next save.
                    var user = await socialProfileService.UpdateSocialProfile(Profile);
                    SetProfile(user);
                    profileEditViewManager.OnSocialProfileUpdateSuccess();
                }
                catch (Exception ex)
                {
                    // API errors with a message and field errors go to the update-failed callback;
                    // anything else goes to OnError.
                    if (profileValidationService.IsApiError(ex, out string message, out var errors))
                        profileEditViewManager.OnSocialProfileUpdateFailed(message, errors);
                    else profileEditViewManager.OnError(this, ex);
                }
                isUpdating = false;
                profileEditViewManager.IsBusy(this, false);
            });
        }

        protected virtual void SanitizeProfile()
        {
            if (Profile == null) ThrowProfileNullException();

            // Cut to ResourceUtil.AboutMeFieldMaxCharCount; a null biography stays null.
            Profile.Biography = Profile.Biography?.Truncate(ResourceUtil.AboutMeFieldMaxCharCount);
        }

        protected virtual async Task<bool> ValidateProfile()
        {
            if (Profile == null) ThrowProfileNullException();

            var errors = new List<UserProfileField>();
            // This method never adds to messages, so a validation failure here reports field codes
            // only.
            var messages = new List<string>();

            if (!profileValidationService.IsAverageScoreValid(Profile.AverageScore, false))
                errors.Add(UserProfileField.AverageScore);

            // The remote call is skipped for an empty biography and for one equal to the text
            // stored at the last load or save.
            if (!string.IsNullOrEmpty(Profile.Biography) &&
                !Equals(OriginalBioText, Profile.Biography))
            {
                var (hasProfanity, _) = await profileValidationService.CheckObscenityFilter(Profile.Biography);
                if (!hasProfanity)
                    errors.Add(UserProfileField.AboutMe);
            }

            var hasErrors = errors.Count > 0;
            if (hasErrors)
                profileEditViewManager.OnSocialProfileValidationFailed(messages, errors);

            return !hasErrors;
        }

        /// <summary>
        /// Reads the biography null-safely, so a null profile leaves the baseline null.
        /// </summary>
        protected override void DidSetProfile()
        {
            base.DidSetProfile();
            OriginalBioText = Profile?.Biography;
        }
    }
}
