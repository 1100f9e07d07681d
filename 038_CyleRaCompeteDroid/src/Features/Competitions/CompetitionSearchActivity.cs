/*
 * Provides the Android activity for competition search. The base class does the search work, and
 * this activity only adds ways to launch it and builds its view model. The three static launchers
 * differ only in the intent extras they set: none, a search text with coordinates, or a flag that
 * redirects to searching by area. CreateViewModel resolves the lookup, device-location and
 * authentication services from Locator and hands them to the view model, together with the
 * activity itself.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    [Activity]
    public class CompetitionSearchActivity : BaseCompetitionSearchActivity
    {
        public static void ShowCompetitionSearchActivity(Context context)
        {
            // Launches the activity with no extras, so no search text, coordinates or area flag
            // are supplied.
            context.StartActivity(typeof(CompetitionSearchActivity));
        }


        public static void ShowCompetitionSearchActivity(Context context, string searchValue, double latitude, double longitude)
        {
            var intent = new Intent(context, typeof(CompetitionSearchActivity));
            intent.PutExtra(SearchTextParamName, searchValue);
            // The coordinates are stored as doubles under the base class's key names. Any code
            // that reads them must use those same keys and the double type.
            intent.PutExtra(LatitudeParamName, latitude);
            intent.PutExtra(LongitudeParamName, longitude);
            context.StartActivity(intent);
        }

        public static void ShowSearchCompetitionByArea(Context context)
        {
            var intent = new Intent(context, typeof(CompetitionSearchActivity));
            // Only the boolean flag is set here, with no search text or coordinates.
            intent.PutExtra(RedirectToLocationSearchParamName, true);
            context.StartActivity(intent);
        }


        public override CompetitionSearchViewModel CreateViewModel()
        {
            ICompetitionLookupService competitionLookupService = Locator.Get<ICompetitionLookupService>();
            IDeviceLocationManager deviceLocationManager = Locator.Get<IDeviceLocationManager>();
            IAuthenticationService authenticationService = Locator.Get<IAuthenticationService>();

            // The activity passes itself as the first argument, together with the three resolved
            // services.
            var viewModel = new CompetitionSearchViewModel(this, competitionLookupService, deviceLocationManager, authenticationService);

            return viewModel;

        }
    }


}
