/*
 * Opens the competition-creation screen and builds its view model. The launcher starts this
 * activity with a plain intent that carries no extras. CreateViewModel resolves the setup,
 * subscription and authentication services from the Locator and passes the activity itself as the
 * first constructor argument.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Droid.Common.Scorecard;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Subscriptions.Services;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    [Activity]
    public class CreateCompetitionActivity : BaseCreateCompetitionActivity
    {

        public static void ShowCreateCompetition(Context context)
        {
            context.StartActivity(new Intent(context, typeof(CreateCompetitionActivity)));
        }

        public override CreateCompetitionViewModel CreateViewModel()
        {
            var service = Locator.Get<ICompetitionSetupService>();
            var compeGpService = Locator.Get<ICompeteLanreDorSubscriptionService>();
            var authenticationService = Locator.Get<IAuthenticationService>();

            // The activity is handed over as the first argument, so the view model can call back
            // into this screen.
            return new CreateCompetitionViewModel(this, service, compeGpService, authenticationService);
        }

    }
}
