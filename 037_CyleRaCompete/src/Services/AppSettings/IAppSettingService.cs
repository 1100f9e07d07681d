using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.Services.AppSettings
{
    public interface IAppSettingService
    {
        /// <summary>
        /// The settings key of the ads block.
        /// </summary>
        string SettingsAddsKey { get; }

        Task<AppSettingData> GetAppSettingDataAsync();

        Task<AppSettingData> GetAppSettingDataAsync(List<string> fields);
    }
}
