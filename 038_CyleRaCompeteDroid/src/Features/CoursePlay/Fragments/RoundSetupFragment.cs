using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    /// <summary>
    /// Round setup: course, holes, tees and golfers, then start the round or go on to games. The
    /// round configuration comes from the course play data container ("RoundConfigKey"); without
    /// one it is a casual round.
    /// </summary>
    public class RoundSetupFragment : BaseFragment, IRoundSetupViewManager
    {
        protected ICompeteRoundSetupService RoundSetupService => Locator.Get<ICompeteRoundSetupService>();
        protected IRoundScoringService RoundScoringService => Locator.Get<IRoundScoringService>();
        protected IAuthenticationService AuthService => Locator.Get<IAuthenticationService>();
        protected ICustomerProfileService ProfileService => Locator.Get<ICustomerProfileService>();
        protected IBitmapPhotoRepository PhotoRepository => Locator.Get<IBitmapPhotoRepository>();
        protected IRoundSettingsService RoundSettingsService => Locator.Get<IRoundSettingsService>();
        protected IGolfCoursesService CoursesService => Locator.Get<IGolfCoursesService>();

        protected IRoundConfiguration RoundConfig { get; }

        protected RoundSetupViewModel ViewModel { get; set; }
        protected RoundSetupAdapter Adapter { get; set; }

        protected RecyclerView RecyclerView { get; set; }
        protected Button PrimaryActionButton { get; set; }
        protected Button SecondaryActionButton { get; set; }
        protected BaseBottomSheetDialogFragment PresentedBottomSheetDialog { get; set; }

        public RoundSetupFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet("RoundConfigKey", out IRoundConfiguration roundConfig);
            RoundConfig = roundConfig ?? RoundConfigFactory.Create();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_round_setup, container, false);
            // The adapter and the buttons read the view model, so it is made first.
            ViewModel = CreateViewModel();

            InitToolbar(view, ViewModel.TitleText, true);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            PrimaryActionButton = view.FindViewById<Button>(Resource.Id.primary_action_button);
            SecondaryActionButton = view.FindViewById<Button>(Resource.Id.secondary_action_button);

            PrimaryActionButton.Click += (sender, e) => ViewModel.PerformPrimaryAction();
            SecondaryActionButton.Click += (sender, e) => ViewModel.PerformSecondaryAction();

            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            Adapter = CreateAdapter();
            RecyclerView.SetAdapter(Adapter);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.ViewActivated();
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.ViewDeactivated();
        }

        protected virtual RoundSetupViewModel CreateViewModel()
        {
            return new RoundSetupViewModel(this, RoundSetupService, RoundScoringService, RoundConfig, AuthService, ProfileService, PhotoRepository, RoundSettingsService, CoursesService);
        }

        protected virtual RoundSetupAdapter CreateAdapter()
        {
            return new RoundSetupAdapter(ViewModel);
        }

        protected void PresentBottomSheet(string title, AndroidX.Fragment.App.Fragment fragment, string tag)
        {
            // Without a fragment manager there is nothing to host the sheet.
            if (Activity?.SupportFragmentManager == null)
                return;

            var dialog = BaseBottomSheetDialogFragment.GetInstance();
            dialog.Title = title;
            dialog.Fragment = fragment;
            dialog.ShowNow(Activity.SupportFragmentManager, tag);
            PresentedBottomSheetDialog = dialog;
        }

        #region IRoundSetupViewManager

        public void ShowCourseSelectView()
        {
            var fragment = new CourseSearchFragment();
            fragment.CourseItemSelected = course => ViewModel.SelectedCourse = course;
            PresentBottomSheet(TextResource.SelectCourse, fragment, "SearchCoursesDialog");
            fragment.CloseFragment = PresentedBottomSheetDialog?.CloseFragmentAction;
        }

        public void ShowHoleSelectView()
        {
            var fragment = new RoundSetupHoleSelectFragment();
            fragment.Adapter.HoleCount = ViewModel.HoleCount;
            fragment.Adapter.SelectedHole = ViewModel.SelectedStartingHole;
            fragment.Adapter.SelectionChanged = hole =>
            {
                PresentedBottomSheetDialog?.CloseFragmentAction?.Invoke();
                ViewModel.SelectedStartingHole = hole;
                UpdateUi();
            };
            PresentBottomSheet(TextResource.StartingHole, fragment, "HoleSelectDialog");
        }

        public void ShowTeesSelectView()
        {
            var fragment = new RoundSetupTeesSelectFragment();
            fragment.Adapter.TeeDetails = ViewModel.TeeDetails;
            fragment.Adapter.SelectedItem = ViewModel.SelectedTeeMarker;
            fragment.Adapter.SelectionChanged = tees =>
            {
                PresentedBottomSheetDialog?.CloseFragmentAction?.Invoke();
                ViewModel.SelectedTeeMarker = tees;
                UpdateUi();
            };
            PresentBottomSheet(TextResource.SelectedTee, fragment, "TeesSelectDialog");
        }

        /// <summary>
        /// The scoring type is fixed by the round configurations (not editable), so there is no
        /// picker to show.
        /// </summary>
        public void ShowScoringSelectView()
        {
        }

        /// <summary>
        /// The golfers are picked on the friend list, the round's golfers preselected; the picked
        /// ones become the round's golfers (the user's group holds three more).
        /// </summary>
        public void ShowAddGolfPlayerView()
        {
            var golfers = ViewModel.GolferProfiles?.OfType<CustomerProfileSummary>()
                .Select(x => (RecentSocialInteractionProfileEntryBase)new RecentSocialInteractionCustomerProfileEntry { CustomerProfile = x }).ToList();
            GroupScoringFriendListActivity.ShowGroupScoringFriendListActivity(Activity, golfers, null, 3, TextResource.AddGolfersTitle, null,
                profiles => ViewModel.SetGolfers(profiles?.OfType<RecentSocialInteractionCustomerProfileEntry>().Select(x => (CustomerBase)x.CustomerProfile).ToList()));
        }

        public void ShowGolfPlayerProfile(CustomerBase golferProfile)
        {
            if (golferProfile is CustomerProfileDetail { ProfileId: int profileId })
            {
                CompetePublicProfileActivity.ShowPublicProfile(Activity, profileId);
            }
        }

        public void ShowHandicapEditView()
        {
            CustomerProfileEditActivity.Show(Activity, CustomerProfileEditingMode.Handicap);
        }

        public void UpdateUi()
        {
            RefreshViewAdapterSafely(RecyclerView);

            PrimaryActionButton.Text = ViewModel.PrimaryActionText;
            PrimaryActionButton.Enabled = ViewModel.PrimaryActionEnabled;
            PrimaryActionButton.Visibility = ViewModel.PrimaryActionHidden ? ViewStates.Gone : ViewStates.Visible;
            ThemingUtil.ApplyStyle(PrimaryActionButton, PrimaryActionButton.Enabled ? ControlStyle.DefaultButton : ControlStyle.SecondaryButton);

            SecondaryActionButton.Text = ViewModel.SecondaryActionText;
            SecondaryActionButton.Enabled = ViewModel.SecondaryActionEnabled;
            SecondaryActionButton.Visibility = ViewModel.SecondaryActionHidden ? ViewStates.Gone : ViewStates.Visible;
        }

        public void OnNotAuthenticated()
        {
        }

        /// <summary>
        /// "Add games" opens the side-game choice first (Modify Round's games page), as the
        /// ready-to-play summary's games row does; the games chosen are kept for the round's start.
        /// </summary>
        public void ContinueToNextSetupView()
        {
            var intent = new Android.Content.Intent(Activity, typeof(ModifyRoundActivity));
            intent.PutExtra(ModifyRound.ModifyRoundFragment.OPEN_TO_SIDE_GAMES_KEY, true);
            StartActivity(intent);
        }

        public void ContinueToActiveRoundView()
        {
            // The setup screen is finished so the round's starting view, its scores and games under
            // the ready-to-play summary (golfers and side games), replaces it.
            Activity?.Finish();
            ScoresGamesActivity.StartActivity(Activity, true);
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);
        }

        #endregion
    }
}
