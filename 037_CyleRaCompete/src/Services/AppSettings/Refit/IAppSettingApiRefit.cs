/*
 * Refit interface posting an AppSettingRequest to /api/{appConfigId}, the argument filling that
 * route segment.
 */
using CyleRa.Compete.Services.AppSettings.Model;
using Refit;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.AppSettings.Refit
{
    public interface IAppSettingApiRefit
    {
        [Post("/api/{appConfigId}")]
        Task<AppConfigs> GetAppConfigAsync(string appConfigId, [Body] AppSettingRequest request);

    }
}
