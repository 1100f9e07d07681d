/*
 * Contract for reading the catalog of privacy settings, reading one profile's settings, and
 * writing a list of updated settings back for that profile; the update returns only the error and
 * status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Social.Model
{
    public interface ISocialPrivacySettingsApiProvider
    {
        Task<HttpQueryResponse<IList<PrivacySetting>>> GetPrivacySettingsAsync();
        Task<HttpQueryResponse<IList<ProfilePrivacySetting>>> GetPrivacySettingsForProfileAsync(long profileId);
        Task<HttpQueryResponse> UpdatePrivacySettingsForProfileAsync(long profileId, IList<ProfilePrivacySettingForUpdate> settings);
    }
}
