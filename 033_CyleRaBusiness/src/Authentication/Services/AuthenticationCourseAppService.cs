/*
 * Sends a forgot-password request through an injected Refit API client and reports the outcome as
 * an HttpQueryResponse instead of letting exceptions escape. The email is wrapped in a
 * ForgotPasswordRequest as its username. API failures keep their HTTP status code, and other
 * exceptions are wrapped without one.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Business.Authentication.Models;
using Refit;

namespace CyleRa.Business.Authentication.Services
{
    public class AuthenticationCourseAppService : IAuthenticationCourseAppService
    {
        protected readonly IAuthenticationCourseAppApiRefit _authenticationApi;

        public AuthenticationCourseAppService(IAuthenticationCourseAppApiRefit authenticationApi)
        {
            _authenticationApi = authenticationApi ?? throw new ArgumentNullException(nameof(authenticationApi));
        }

        public virtual async Task<HttpQueryResponse> SendForgotPasswordRequestAsync(string email)
        {
            HttpQueryResponse response;

            try
            {
                var model = new ForgotPasswordRequest()
                {
                    Username = email,
                };

                // The response body is ignored, and reaching the next line counts as success.
                await _authenticationApi.SendForgotPasswordRequestAsync(model);

                response = new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                // Refit's ApiException carries the server's status code, so the code is passed
                // along with the exception.
                response = new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (Exception ex)
            {
                response = new HttpQueryResponse(ex);
            }

            return response;
        }
    }
}
