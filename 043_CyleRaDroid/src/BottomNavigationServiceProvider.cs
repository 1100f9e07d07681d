using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.FederatedSearch;
using CyleRa.Business.Navigation;
using CyleRa.Business.Services;
using CyleRa.Business.Services.AppEntryFlow.Service;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Services.Membership;
using CyleRa.Business.Services.Reviews;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;

namespace CyleRa.Droid
{
    /// <summary>
    /// The services the main screen's tab bar uses, as the modules registered them.
    /// </summary>
    public class BottomNavigationServiceProvider : IBottomNavigationServiceProvider
    {
        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public INotificationService NotifService => Locator.Get<INotificationService>();

        public IAnalyticsService AnalyticsService => Locator.Get<IAnalyticsService>();

        public ICurrentFilterTagService CurrentFilterTagService => Locator.Get<ICurrentFilterTagService>();

        public IMembershipPopUpService VipPopUpPresenterService => Locator.Get<IMembershipPopUpService>();

        public IAdOverlayPresenterService AdOverlayPresenterService => Locator.Get<IAdOverlayPresenterService>();

        public IAppEntryPresenterService AppEntryPresenterService => Locator.Get<IAppEntryPresenterService>();

        public IAlertService AlertService => Locator.Get<IAlertService>();

        public IPlatformService PlatformService => Locator.Get<IPlatformService>();

        public IReviewGeneralService ReviewGeneralService => Locator.Get<IReviewGeneralService>();

        public IDeepLinkServiceProvider DeepLinkServiceProvider { get; } = new DeepLinkServiceProvider();
    }
}
