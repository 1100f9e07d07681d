/*
 * Posts a User as JSON to /users/ to create it and reads one back by id, sending a JSON Accept
 * header and the signature header with each Refit request.
 */
using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using Refit;

namespace CyleRa.CoursePlay.Service.Refit.Account
{
    [Headers("Accept: application/json", ScoringSignatureHeaderConst.ScoringSignatureHeader)]
    [ScoringSignatureHeaderAttribute]
    public interface IUserAccountGpsServiceRefit
    {
        [Post("/users/")]
        Task CreateGpsUserAsync([Body(BodySerializationMethod.Json)] User user);

        [Get("/users/{cyleRaUserId}")]
        Task<User> GetGpsUserAsync(string cyleRaUserId);
    }
}
