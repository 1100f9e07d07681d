/*
 * Wraps the Refit GPS user API so that callers get HttpQueryResponse results instead of
 * exceptions. Creating a user starts with a lookup. A user that already exists returns success
 * without any create call. A missing user, shown by a null result or a 404, triggers creation. Any
 * other failure is rethrown and then caught into the returned response.
 */
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Service.Account.Providers;
using CyleRa.CoursePlay.Service.Refit.Account;
using Cylera.Mobile.Services.Common.Models;
using Refit;
using System;
using System.Net;
using System.Threading.Tasks;

namespace CyleRa.CoursePlay.Service.Refit
{
    public class UserAccountGpsApiProvider : IUserAccountGpsApiProvider
    {
        readonly IUserAccountGpsServiceRefit api;

        public UserAccountGpsApiProvider(IUserAccountGpsServiceRefit api)
        {
            this.api = api;
        }

        /// <summary>
        /// Creates GPS user if not already registered
        /// </summary>
        public async Task<HttpQueryResponse> CreateGpsUserAsync(User user)
        {
            try
            {
                var response = await GetGpsUserAsync(user.CyleRaUserId);

                HttpStatusCode errorCode;

                if (response.Success)
                {
                    if (response.Result != null)
                    {
                        return new HttpQueryResponse();
                    }

                    // A successful lookup with no user counts as NotFound, so it takes the create
                    // path.
                    errorCode = HttpStatusCode.NotFound;
                }
                else
                {
                    // Only an ApiException carries a real status code. Other errors get Ambiguous,
                    // which no case matches, so they fall through to the throw.
                    errorCode = response.Error is ApiException
                        ? response.StatusCode
                        : HttpStatusCode.Ambiguous;
                }

                switch (errorCode)
                {
                    case HttpStatusCode.NotFound:
                        // If the create call fails, it throws into the same catch blocks.
                        await api.CreateGpsUserAsync(user);

                        return new HttpQueryResponse();;
                }

                // Rethrowing sends the error to the catch blocks below, so an ApiException keeps
                // its status code in the returned response.
                throw response.Error ?? new Exception($"response.Error is null on {nameof(CreateGpsUserAsync)} - (HttpErrorCode: {errorCode})");
            }
            catch (ApiException e)
            {
                return new HttpQueryResponse(e, e.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse(e);
            }
        }

        /// <summary>
        /// Gets GPS user, returning any error in the response
        /// </summary>
        public async Task<HttpQueryResponse<User>> GetGpsUserAsync(string cyleRaUserId)
        {
            try
            {
                var user = await api.GetGpsUserAsync(cyleRaUserId);

                return new HttpQueryResponse<User>(user);
            }
            catch (ApiException e)
            {
                return new HttpQueryResponse<User>(e, e.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<User>(e);
            }
        }
    }
}
