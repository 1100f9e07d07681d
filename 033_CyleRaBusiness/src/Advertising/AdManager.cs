/*
 * Exposes a settable ad manager configuration and holds no other behaviour.
 */
using Cylera.Mobile.Services.Common.Advertising;

namespace CyleRa.Business.Advertising
{
    public class AdManager : IAdManager
    {
        public IAdManagerConfiguration Configuration { get; set; }
    }
}
