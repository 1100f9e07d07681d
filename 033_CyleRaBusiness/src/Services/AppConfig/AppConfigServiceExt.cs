/*
 * Extension hook that returns the given config unchanged.
 */
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.AppConfig
{
    public static class AppConfigServiceExt
    {
        #region Public Methods

        public static CyleRaConfig UpdateStaticConfigs(this CyleRaConfig configs)
        {
            return configs;
        }

        #endregion
    }
}
