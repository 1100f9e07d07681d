using Cylera.Social.Model;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace Cylera.Social.Providers.Refit;
/// <summary>
/// The API provider for social privacy settings services
/// </summary>
public class SocialPrivacySettingsApiProvider : ISocialPrivacySettingsApiProvider
{
    /// <summary>
    /// The api provider refit
    /// </summary>
    protected readonly ISocialPrivacySettingsApiProviderRefit api;

    /// <summary>
    /// Initializes a new instance of the <see cref="SocialPrivacySettingsApiProvider" /> class.
    /// </summary>
    /// <param name="api">The API.</param>
    public SocialPrivacySettingsApiProvider(ISocialPrivacySettingsApiProviderRefit api)
    {
        // The refit client is stored as given and used for every settings request.
        this.api = api;
    }

    /// <summary>Gets the privacy settings.</summary>
    /// <returns>
    /// Returns privacy settings <see cref="HttpQueryResponse{IList{PrivacySetting}}" />
    /// </returns>
    public async Task<HttpQueryResponse<IList<PrivacySetting>>> GetPrivacySettingsAsync()
    {
        // Follows the same pattern as the other providers: API errors keep their HTTP status, and
        // other errors are wrapped without one.
        try
        {
            var privacySettings = await this.api.GetPrivacySettingsAsync();

            return new HttpQueryResponse<IList<PrivacySetting>>(privacySettings);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<IList<PrivacySetting>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<IList<PrivacySetting>>(ex);
        }
    }

    /// <summary>Gets the profile privacy settings.</summary>
    /// <param name="profileId">The profile identifier.</param>
    public async Task<HttpQueryResponse<IList<ProfilePrivacySetting>>> GetPrivacySettingsForProfileAsync(long profileId)
    {
        try
        {
            var privacySettings = await this.api.GetPrivacySettingsForProfileAsync(profileId);

            return new HttpQueryResponse<IList<ProfilePrivacySetting>>(privacySettings);
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse<IList<ProfilePrivacySetting>>(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse<IList<ProfilePrivacySetting>>(ex);
        }
    }

    /// <summary>Updates the profile privacy settings.</summary>
    /// <param name="profileId">The profile identifier.</param>
    /// <param name="settings">The settings.</param>
    public async Task<HttpQueryResponse> UpdatePrivacySettingsForProfileAsync(long profileId, IList<ProfilePrivacySettingForUpdate> settings)
    {
        try
        {
            // The settings list is sent as given. Null or empty lists are not checked here.
            await this.api.UpdatePrivacySettingsForProfileAsync(profileId, settings);

            return new HttpQueryResponse();
        }
        catch (ApiException ex)
        {
            return new HttpQueryResponse(ex, ex.StatusCode);
        }
        catch (Exception ex)
        {
            return new HttpQueryResponse(ex);
        }
    }
}
