using System.Threading.Tasks;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.Services.RemoteConfig
{
    /// <summary>
    /// The app's remote config values, each read from the JSON kept under its name.
    /// </summary>
    public interface IRemoteConfigService
    {
        Task<AdConfig> GetAdConfigAsync(string name);

        Task<APICredentialsConfig> GetAPICredentialsAsync();

        Task<HostCompTileConfig> GetHostCompTileAsync();

        Task<HostCompTileConfig> GetBottomCompeteTileAsync();

        Task<USGAHandicapTileConfig> GetUSGAHandicapTileAsync();

        Task<LinkedHandicapConfig> GetLinkedHandicapConfigAsync();

        Task<AppSettingData> GetAppSettingsAsync();

        Task<bool> GetEnableCrossDeviceOTAsync();
    }
}
