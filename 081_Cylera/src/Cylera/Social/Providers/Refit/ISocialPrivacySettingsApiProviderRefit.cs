/*
 * Declares the Refit contract for privacy settings: the global list of options, plus reading and
 * replacing one profile's chosen settings, all sent with CustomerTokenHeader.
 */
using Cylera.Social.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Social.Providers.Refit
{
    [Headers("Accept: application/json")]
    public interface ISocialPrivacySettingsApiProviderRefit
    {
        /// <summary>
        /// Takes no profile and returns PrivacySetting items, while the profile-scoped calls below
        /// use their own read and update types.
        /// </summary>
        [Get("/social/privacy-settings/options")]
        [CustomerTokenHeader]
        Task<IList<PrivacySetting>> GetPrivacySettingsAsync();

		[Get("/social/profiles/{profileId}/privacy-settings")]
        [CustomerTokenHeader]
        Task<IList<ProfilePrivacySetting>> GetPrivacySettingsForProfileAsync(long profileId);

		[Put("/social/profiles/{profileId}/privacy-settings")]
        [CustomerTokenHeader]
        Task UpdatePrivacySettingsForProfileAsync(long profileId, IList<ProfilePrivacySettingForUpdate> settings);
    }
}
