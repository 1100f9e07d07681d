/*
 * Declares asynchronous insert and get for BeAuthData; neither call takes a key.
 */
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;

namespace CyleRa.Business.Authentication
{
    public interface IBeAuthDataCache
    {
        Task InsertAsync(BeAuthData data);

        Task<BeAuthData> GetAsync();
    }
}
