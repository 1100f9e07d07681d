/*
 * Android side of the round-join screen: the base class holds the view model and flow, and this
 * subclass supplies its services and carries out its navigation requests. Tee selection shows a
 * list fragment inside a bottom sheet and keeps a reference to that sheet; when a tee is picked,
 * it closes the sheet, stores the choice on the view model and refreshes the list. Leaving the
 * screen finishes the current activity and starts either the live scoring activity or the past
 * scorecard activity.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;

using AndroidX.Fragment.App;

using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class RoundJoinFragment : BaseRoundJoinFragment
    {
        #region Service Instances

        /// <summary>
        /// Each service property resolves through the Locator on every read instead of caching an
        /// instance.
        /// </summary>
        protected override IAuthenticationService AuthService
            => Locator.Get<IAuthenticationService>();

        protected override IPlayerRoundsService RoundsService
            => Locator.Get<IPlayerRoundsService>();

        protected override IGolfCoursesService CoursesService
            => Locator.Get<IGolfCoursesService>();

        protected override ISideGamesService SideGamesService
            => Locator.Get<ISideGamesService>();

        protected override ISideGameChallengesService ChallengesService
            => Locator.Get<ISideGameChallengesService>();

        protected override IRoundScoringService RoundScoringService
            => Locator.Get<IRoundScoringService>();

        protected override IRoundSettingsService RoundSettingsService
            => Locator.Get<IRoundSettingsService>();

        #endregion

        #region Action Abstraction Methods

        public override void ShowTeesSelectView()
        {
            // Without an attached activity there is no fragment manager to host the sheet, so the
            // request is dropped.
            if (Activity?.SupportFragmentManager == null)
                return;

            var listFragment = CreateTeesSelectView();
            var fragment = BaseBottomSheetDialogFragment.GetInstance();
            fragment.Title = TextResource.SelectedTee;
            fragment.Fragment = listFragment;
            // ShowNow commits the sheet immediately, so it is already on screen when the reference
            // below is stored.
            fragment.ShowNow(Activity?.SupportFragmentManager, "TeesSelectDialog");
            // Kept so that OnSelectedTeesChanged can close this sheet after a pick.
            PresentedBottomSheetDialog = fragment;
        }

        public override void ShowHandicapEditView()
        {
            CustomerProfileEditActivity.Show(Activity, CustomerProfileEditingMode.Handicap);
        }

        public override void ContinueToActiveRoundView()
        {
            // Finish does not stop this method, so the scoring activity is still started from this
            // fragment's context after the finish is requested.
            Activity?.Finish();
            var intent = new Android.Content.Intent(
                Context,
                typeof(RoundScoringActivity));
            StartActivity(intent);
        }

        public override void ContinueToShowScorecard()
        {
            // The provider is built from the player round before the activity is finished, then
            // handed to the scorecard activity together with that same round.
            var scoresGamesProvider = ScoresGamesProviderFactory.Create(ViewModel.PlayerRound);
            Activity?.Finish();

            PastScoresGamesActivity.StartActivity(
                Activity,
                scoresGamesProvider,
                ViewModel.PlayerRound);
        }

        #endregion

        #region Private Helpers

        protected BaseBottomSheetDialogFragment PresentedBottomSheetDialog { get; set; }

        protected RoundSetupTeesSelectFragment CreateTeesSelectView()
        {
            var listFragment = new RoundSetupTeesSelectFragment();

            // The list gets the tee details and the current selection from the view model, and its
            // SelectionChanged callback routes each pick back to OnSelectedTeesChanged.
            listFragment.Adapter.TeeDetails = ViewModel.TeeDetails;
            listFragment.Adapter.SelectedItem = ViewModel.SelectedTeeMarker;
            listFragment.Adapter.SelectionChanged = OnSelectedTeesChanged;

            return listFragment;
        }

        protected void OnSelectedTeesChanged(TeeMarker teeDetail)
        {
            // The sheet is closed first; if no sheet was kept or it has no close action, nothing
            // is closed and the selection is still stored.
            PresentedBottomSheetDialog?.CloseFragmentAction?.Invoke();

            ViewModel.SelectedTeeMarker = teeDetail;
            // Refreshes the list so the screen reflects the newly selected tee.
            RefreshViewAdapterSafely(RecyclerView);
        }

        #endregion
    }
}
