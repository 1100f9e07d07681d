using CyleRa.Business.Common;
using CyleRa.Business.FederatedSearch;
using CyleRa.Business.Services;
using CyleRa.Business.Services.AppEntryFlow.Service;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Services.Membership;
using CyleRa.Business.Services.Reviews;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;

namespace CyleRa.Business.Navigation
{
    /// <summary>
    /// The services the bottom tab bar works with.
    /// </summary>
    public interface IBottomNavigationServiceProvider
    {
        IFeatureService FeatureService { get; }

        IAuthenticationService AuthenticationService { get; }

        INotificationService NotifService { get; }

        IAnalyticsService AnalyticsService { get; }

        ICurrentFilterTagService CurrentFilterTagService { get; }

        IMembershipPopUpService VipPopUpPresenterService { get; }

        IAdOverlayPresenterService AdOverlayPresenterService { get; }

        IAppEntryPresenterService AppEntryPresenterService { get; }

        IAlertService AlertService { get; }

        IPlatformService PlatformService { get; }

        IReviewGeneralService ReviewGeneralService { get; }

        IDeepLinkServiceProvider DeepLinkServiceProvider { get; }
    }
}
