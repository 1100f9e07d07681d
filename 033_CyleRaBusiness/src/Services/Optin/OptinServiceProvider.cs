using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Service.Api;

namespace CyleRa.Business.Services.Optin
{
    /// This is the OptIn service Provider implementation for consuming the new service
    public class OptinServiceProvider : IUniversalOptinConfig
    {
        /// <summary>
        /// Always false, whatever business id is configured.
        /// </summary>
        public bool IsUniversalOptinEnabled
        {
            get
            {
                return false;
            }
        }

        public string BusinessId
        {
            get
            {
                // Read from app config on every access; it is not cached here.
                return AppConfigService.Configs.UniversalOptIn.BusinessId;
            }
        }
    }
}
