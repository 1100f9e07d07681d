/*
 * Implements the landing screen's navigation and presentation hooks from BaseLandingPlayFragment
 * on Android. The hooks start activities, show a course-search bottom sheet, present or dismiss
 * the login overlay and toggle a toast. CreateViewModel resolves its services from the
 * bootstrapping locator and passes this fragment as the view model's first argument. Toast state
 * lives in two places, ViewModel.ShowToast and ToastFrameLayout's visibility, and ShowToast and
 * CloseToast change both together.
 */
using System;
using Akavache;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Features.Authentication.Views;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class LandingPlayFragment : BaseLandingPlayFragment
    {
        public override void ContinueToActiveRoundView(RoundStartingView startingView)
        {
            // A score-view start opens ScoresGamesActivity with flags true and false. Every other
            // starting view opens RoundScoringActivity with the "IsStartingViewParamName" extra
            // set to true.
            if (startingView == RoundStartingView.ScoreView)
            {
                ScoresGamesActivity.StartActivity(Activity, true, false);
                return;
            }

            var setupIntent = new Android.Content.Intent(Context, typeof(RoundScoringActivity));
            setupIntent.PutExtra("IsStartingViewParamName", true);
            StartActivity(setupIntent);
        }

        public override void ContinueToSetupCompetitionView()
        {
            CyleRa.Compete.Droid.Features.Competitions.Create.SetupCompetitionActivity.ShowCreateCompetition(Context);
        }

        public override void ContinueToSetupRoundView()
        {
            var setupIntent = new Android.Content.Intent(Context, typeof(RoundSetupActivity));
            // The NewTask flag is added before launch, so RoundSetupActivity is started as a new
            // task.
            setupIntent.AddFlags(Android.Content.ActivityFlags.NewTask);
            StartActivity(setupIntent);
        }

        public override void ShowCourseSelectView()
        {
            // The bottom sheet needs the host activity's fragment manager. Without one, the method
            // returns and nothing is shown.
            if (Activity?.SupportFragmentManager == null)
                return;

            var dialog = CyleRa.Compete.Droid.Fragments.BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = "Select Course";

            var fragment = new CourseSearchXFragment();
            // Picking a course only refreshes the view model; the selected item passed to the
            // lambda is not used.
            fragment.CourseItemSelected = a => { ViewModel.Refresh(); };
            // Handing the dialog's close action to the search fragment lets that fragment dismiss
            // the sheet that hosts it.
            fragment.CloseFragment = dialog.CloseFragmentAction;

            dialog.Fragment = fragment;
            // ShowNow commits the dialog's fragment transaction at once, not on a later pass.
            dialog.ShowNow(Activity?.SupportFragmentManager, "SearchCoursesDialog");
        }

        public override void ShowLoginView()
        {
            LoginOverlayView.PresentLoginOverlay(this, FeatureItem.Play);
        }

        public override void HideLoginView()
        {
            LoginOverlayView.DismissLoginOverlay(this);
        }

        public override void ShowRoundScorecard(IScoresGamesProvider scorecardProvider)
        {
            // Opens ScoresGamesActivity in scorecard-only mode; the passed provider plays no part
            // in it.
            ScoresGamesActivity.StartActivity(Activity, false, isScorecardOnly: true);
        }

        protected override CoursePlayLandingViewModel CreateViewModel()
        {
            // Each service is resolved again on every call. The constructor takes them in a
            // different order from the one they are resolved in: the photo repository comes before
            // the social profile service.
            var authenticationService = Compete.Bootstrapping.Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>();
            var socialProfileService = Compete.Bootstrapping.Locator.Get<CyleRa.Social.Services.ISocialProfileService>();
            var bitmapProfilePhotoRepository = Compete.Bootstrapping.Locator.Get<CyleRa.Social.Media.IBitmapPhotoRepository>();
            var deviceLocationManager = Compete.Bootstrapping.Locator.Get<IDeviceLocationManager>();
            var roundScoringService = Compete.Bootstrapping.Locator.Get<ICompeteRoundScoringService>();
            var roundSetupService = Compete.Bootstrapping.Locator.Get<ICompeteRoundSetupService>();
            var golfCoursesService = Compete.Bootstrapping.Locator.Get<CyleRa.Compete.Services.GraphApi.Interfaces.IGolfCoursesService>();
            var blobCache = Compete.Bootstrapping.Locator.Get<IBlobCache>();
            return new CoursePlayLandingViewModel(this, authenticationService, bitmapProfilePhotoRepository, socialProfileService,
                deviceLocationManager, roundScoringService, roundSetupService, golfCoursesService, blobCache);
        }

        public override void ContinueToWagerView()
        {
            var setupIntent = new Android.Content.Intent(Context, typeof(Features.Pools.PoolsLoginActivity));
            StartActivity(setupIntent);
        }

        public override void ShowLinkHandicapPrompt()
        {
            // A missing child fragment manager is logged to the console and the prompt is skipped,
            // not thrown.
            if (ChildFragmentManager == null)
            {
                Console.WriteLine("ChildFragmentManager is null when showing Link Handicap Prompt");
                return;
            }

            // The toast is hidden first, and HandleToast is passed to the bottom sheet as its
            // callback, which routes back into the view model.
            CloseToast();
            HandicapLinking.LinkHandicapInitFragment.ShowLinkHandicapInitBottomSheet(ChildFragmentManager, HandleToast);
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it. It returns to them at the
        /// first await that has not finished.
        /// </summary>
        public virtual async void HandleToast()
        {
            await ViewModel.HandleToast();
        }

        public override void ShowToast()
        {
            ViewModel.ShowToast = true;
            ToastFrameLayout.Visibility = ViewStates.Visible;
        }

        public override void CloseToast()
        {
            ViewModel.ShowToast = false;
            // Gone removes the toast from layout, so it takes no space, unlike Invisible.
            ToastFrameLayout.Visibility = ViewStates.Gone;
        }
    }
}
