/*
 * Supplies the fragment that lists the user's competitions. BaseMyCompetitionsFragment carries the
 * behaviour, and this class adds a factory plus CreateViewModel. CreateViewModel resolves the
 * authentication and competition lookup services from Locator and builds the view model around
 * this fragment.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class MyCompetitionsFragment : BaseMyCompetitionsFragment
    {
        public static MyCompetitionsFragment NewInstance()
        {
            var fragment = new MyCompetitionsFragment();

            return fragment;
        }

        public override MyCompetitionsViewModel CreateViewModel()
        {
            IAuthenticationService authenticationService = Locator.Get<IAuthenticationService>();
            ICompetitionLookupService competitionLookupService = Locator.Get<ICompetitionLookupService>();

            // The fragment passes itself first, and the lookup service comes before the
            // authentication service in the constructor's order.
            var viewModel = new MyCompetitionsViewModel(this, competitionLookupService, authenticationService);

            return viewModel;
        }


    }
}
