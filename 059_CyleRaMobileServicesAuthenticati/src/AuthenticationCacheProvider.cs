/*
 * Reads and erases login credentials stored in the secure blob cache, and inherits typed object
 * caching from SecureCacheProvider.
 */
using Akavache;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    public class AuthenticationCacheProvider : SecureCacheProvider, IAuthenticationCacheProvider
    {
        public AuthenticationCacheProvider(ISecureBlobCache cache) : base(cache) { }

        public async Task EraseLoginAsync(string cacheKey) =>
            await this.cache.EraseLogin(cacheKey);

        public async Task<AuthenticationCredentials> GetLoginAsync(string cacheKey)
        {
            LoginInfo loginInfo = null;

            try
            {
                loginInfo = await this.cache.GetLoginAsync(cacheKey);

                // Because of the null-conditionals, a null LoginInfo yields credentials whose user
                // name and password are both null.
                var credentials = new AuthenticationCredentials(loginInfo?.UserName, loginInfo?.Password);
                return credentials;
            }
            finally
            {
                // Drops the local LoginInfo reference whether the read succeeded or threw; the
                // returned credentials keep their own values.
                loginInfo = null;
            }
        }
    }
}
