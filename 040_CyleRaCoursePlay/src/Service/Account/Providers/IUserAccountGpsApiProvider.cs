using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.CoursePlay.Service.Account.Providers
{
    /// <summary>
    /// The scoring backend's user account: looked up by the app user's id, created when missing.
    /// </summary>
    public interface IUserAccountGpsApiProvider
    {
        Task<HttpQueryResponse> CreateGpsUserAsync(User user);

        Task<HttpQueryResponse<User>> GetGpsUserAsync(string cyleRaUserId);
    }
}
