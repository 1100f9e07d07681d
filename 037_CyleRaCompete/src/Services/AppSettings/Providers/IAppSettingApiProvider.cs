using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.AppSettings.Model;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.Compete.Services.AppSettings.Providers
{
    public interface IAppSettingApiProvider
    {
        Task<HttpQueryResponse<AppSettingData>> GetAppSettingsAsync(string appId, List<string> fields = null);
    }
}
