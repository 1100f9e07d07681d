/*
 * Returns the signed-in user's customer profile detail by reading the authenticated user's Guid
 * and passing it to the base class's Guid-based lookup. When no user is signed in, it returns null
 * without calling the profile API.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Refit;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Services.GraphApi.Services;

namespace CyleRa.Compete.Services.SocialService
{
    public class CompeteCustomerProfileService : CustomerProfileService
    {
        protected IAuthenticationService AuthService { get; }

        public CompeteCustomerProfileService(ICustomerProfileApi profileApi,
            IAuthenticationService authService) : base(profileApi)
        {
            this.AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
        }
        
        public override async Task<CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileDetail> GetCustomerProfileAsync()
        {
            if(await this.AuthService.IsAuthenticated())
            {
                var user = await this.AuthService.GetUserProfileAsync(false);
                // A null user profile gives a null Guid, which is passed on to the base overload
                // as it is.
                return await this.GetCustomerProfileAsync(user?.Guid);
            }
            return null;
        }
    }
}
