/*
 * Provides the concrete competition-setup screen: NewInstance creates the fragment, and
 * CreateViewModel, which the base class calls while creating the view, resolves the setup,
 * authentication, device-location and golf-course services from the Locator and passes them,
 * together with the fragment itself, to a new SetupCompetitionViewModel.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using Activity = Android.App.Activity;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class SetupCompetitionFragment : BaseSetupCompetitionFragment
    {
        public static SetupCompetitionFragment NewInstance()
        {
            return new SetupCompetitionFragment();
        }

        #region Lifecycle
        protected override SetupCompetitionViewModel CreateViewModel()
        {
            var competitionParamsService = Locator.Get<ICompetitionSetupService>();
            var authenticationService = Locator.Get<IAuthenticationService>();
            var deviceLocationManager = Locator.Get<IDeviceLocationManager>();
            var golfCourseService = Locator.Get<IGolfCoursesService>();
            return new SetupCompetitionViewModel(this, competitionParamsService, golfCourseService, authenticationService, deviceLocationManager);
        }
        #endregion
    }
}
