/*
 * Builds the competitions screen's view model by taking each service it needs from the shared
 * Locator and passing them, with the fragment itself, to the CompetitionsViewModel constructor.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Competitions.ViewManagers;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.AppSettings;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Notification.Model.Service;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.MessageHandler;
using Xamarin.BadgeView;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class CompetitionsFragment : BaseCompetitionsFragment
    {
        /// <summary>
        /// Parameterless factory; the fragment is created without an arguments bundle, so it holds
        /// no startup state.
        /// </summary>
        public static CompetitionsFragment NewInstance() => new CompetitionsFragment();

        public override CompetitionsViewModel CreateViewModel()
        {
            // Every service is taken from Locator, so each of these interfaces must be registered
            // there before the view model is created.
            var authService = Locator.Get<IAuthenticationService>();
            ISocialProfileService socialProfileService = Locator.Get<ISocialProfileService>();
            IBitmapPhotoRepository bitmapPhotoRepository = Locator.Get<IBitmapPhotoRepository>();
            ICompetitionsService competitionsService = Locator.Get<ICompetitionsService>();
            ICompetitionLookupService lookUpService = Locator.Get<ICompetitionLookupService>();
            IDeviceLocationManager locationManager = Locator.Get<IDeviceLocationManager>();
            INotificationService notificationService = Locator.Get<INotificationService>();
            INetworkStatusProvider networkProvider = Locator.Get<INetworkStatusProvider>();
            IAppSettingService appSettingService = Locator.Get<IAppSettingService>();
            // The app settings service comes before the network provider here, the reverse of the
            // order they are resolved above, so keep this argument order in step with the
            // constructor.
            return new CompetitionsViewModel(this, authService, socialProfileService, bitmapPhotoRepository, competitionsService, lookUpService, locationManager, notificationService, appSettingService, networkProvider);
        }
    }
}
