using System;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business.Features
{
    /// <summary>
    /// Dummy GnFeature used to wait for config to load.
    /// This makes sure the pet menu tabs dont pop up before the above features
    /// are evaluated;
    /// </summary>
    public class GnFeatureItemWaitForConfig : GnFeatureItemBase
    {
        public GnFeatureItemWaitForConfig(int index, GnFeatureType type, GnFeatureZone zone, string title = "") : base(index, type, zone, title)
        {
        }

        /// <summary>
        /// Becomes active only once config has loaded, which holds back items evaluated after it. A
        /// failed load is logged and returns false.
        /// </summary>
        public override async Task<bool> IsActiveAsync()
        {
            try
            {
                await AppConfigService.Shared.WaitForConfigLoad();
                return true;
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(GnFeatureItemWaitForConfig));
            }

            return false;
        }
    }
}
