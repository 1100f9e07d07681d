/*
 * Runs the side-game selection screen used when modifying a round. OnCreateView shows the spinner
 * and starts an async setup without waiting for it. The setup builds the view model from services
 * in the Locator and the current round game, then wires the view and activates the view model. The
 * view model calls back through the ISelectSideGamesViewManager methods to refill the
 * SideGameGroupAdapter, reload a single cell, restyle the primary button or move to another
 * activity. Button clicks go to the view model, and OnDestroy and Dispose deactivate and dispose
 * it.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Library;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Firebase.Crashlytics;
using IndexPath = CyleRa.Compete.Library.IndexPath;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public class ModifyGameFragment : BaseXFragment, ISelectSideGamesViewManager
    {
        protected SelectSideGamesViewModel ViewModel;

        protected TextView TitleTextView { get; set; }
        protected TextView DescriptionTextView { get; set; }
        protected ImageView CloseImage;
        protected TextView PrimaryBtn;
        protected TextView SecondaryBtn;
        protected RecyclerView RecyclerView;

        protected SideGameGroupAdapter adapter;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_select_side_games, container, false);
            // The spinner is shown before the async setup starts; after a successful setup the view
            // model must clear it.
            IsBusy(true);
            // Not awaited, so the view is returned at once and filled in once the round game has
            // loaded; InitializeAsync catches its own failures.
            InitializeAsync(view);
            return view;
        }

        public virtual async Task InitializeAsync(View view)
        {
            try
            {
                // The view model must exist before SetupView, which reads its button texts, and
                // SetupView must finish before ViewActivated so the adapter and buttons exist when
                // the view model calls back.
                await SetupViewModelAsync();
                SetupView(view);
                ViewModel.ViewActivated();
            }
            catch (System.Exception ex)
            {
                // On failure the exception is reported and the spinner cleared; the steps after
                // the failing one do not run.
                ReportingUtil.ReportException(ex);
                IsBusy(false);
            }
        }

        public virtual async Task SetupViewModelAsync()
        {
            var roundSetupService = Locator.Get<IRoundSetupService>();
            var roundScoringService = Locator.Get<IRoundScoringService>();
            var sideGamesService = Locator.Get<ISideGamesService>();
            var dataContainer = Locator.Get<IDataContainer>();
            var sideGameChallengesService = Locator.Get<ISideGameChallengesService>();

            // The round game supplies the course and the outing round; each is read with
            // null-propagation so a missing game still yields a view model.
            var roundGame = await roundScoringService.GetRoundGame(false);
            // A missing game or course gives courseId 0.
            int courseId = roundGame?.GolfCourse?.CourseId ?? 0;
            // The provider is created only when the round has a PlayerRound; otherwise the view
            // model gets null.
            IGamesChallengesProvider gamesChallengesProvider =
                roundGame?.PlayerRound == null
                    ? null
                    : GamesChallengesProviderFactory.Create(roundGame?.GolfOutingRound);

            ViewModel = new SelectSideGamesViewModel(
                this,
                roundSetupService,
                roundScoringService,
                sideGamesService,
                dataContainer,
                courseId,
                true,
                gamesChallengesProvider,
                sideGameChallengesService);
        }

        protected virtual void SetupView(View view)
        {
            TitleTextView = view.FindViewById<TextView>(Resource.Id.title);
            TitleTextView.Text = TextResource.SideGamesSelectTitle;
            DescriptionTextView = view.FindViewById<TextView>(Resource.Id.description);
            DescriptionTextView.Text = TextResource.SideGamesSelectDescription;
            PrimaryBtn = view.FindViewById<TextView>(Resource.Id.m_select_side_game_bottom_text_view);
            // The first text comes from the view model; RefreshActionButton later updates it
            // together with style and visibility.
            PrimaryBtn.Text = ViewModel.PrimaryActionText;
            PrimaryBtn.Click += PrimaryBtnClick;
            SecondaryBtn = view.FindViewById<TextView>(Resource.Id.m_select_side_game_bottom_text_view2);
            SecondaryBtn.Text = ViewModel.SecondaryActionText;
            SecondaryBtn.Click += SecondaryBtnClick;

            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView_side_games);
            var layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            // The adapter starts empty; its items arrive when the view model calls
            // RefreshSideGameItems.
            adapter = new SideGameGroupAdapter();
            RecyclerView.SetAdapter(adapter);

            // The secondary button is wired but hidden, so its click handler runs only if
            // something makes it visible again.
            SecondaryBtn.Visibility = ViewStates.Gone;

            // Applies the view model's enabled, hidden and text state to the primary button once,
            // before activation.
            RefreshSelectedSideGameItems();
        }

        protected void SecondaryBtnClick(object sender, System.EventArgs e)
        {
            ViewModel.PerformSecondaryAction();
        }

        protected void PrimaryBtnClick(object sender, System.EventArgs e)
        {
            ViewModel.PerformPrimaryAction();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            ViewModel?.ViewDeactivated();
        }

        public void RefreshActionButton()
        {
            // Style and Clickable both follow PrimaryActionEnabled, so a disabled button looks
            // disabled and ignores taps.
            PrimaryBtn.ApplyStyle(
                ViewModel.PrimaryActionEnabled
                    ? ControlStyle.Enabled
                    : ControlStyle.Disabled,
                TextStyle.ButtonDefault
                );
            PrimaryBtn.Text = ViewModel.PrimaryActionText;
            PrimaryBtn.Visibility = ViewModel.PrimaryActionHidden ? ViewStates.Gone : ViewStates.Visible;
            PrimaryBtn.Clickable = ViewModel.PrimaryActionEnabled;
        }

        public void RefreshSideGameItems()
        {
            adapter.LoadItems(ViewModel.SideGameGroups);
        }

        public void RefreshSideGameItem(SideGameTemplateItem sideGameItem, IndexPath indexPath)
        {
            // Converts the shared IndexPath into the sectioned adapter's own IndexPath type with
            // the same section and item, then redraws just that cell.
            var path = new CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView.IndexPath(indexPath.Section, indexPath.Item);
            adapter.ReloadCell(RecyclerView, path);
        }

        /// <summary>
        /// Virtual and only refreshes the button here, so subclasses can add more to it.
        /// </summary>
        public virtual void RefreshSelectedSideGameItems()
        {
            RefreshActionButton();
        }

        public virtual void ShowSideGameDetail()
        {
            // The two detail methods differ only in the boolean they pass: false here, true in
            // ShowUpdateSideGameDetail.
            SideGameChallengeDetailActivity.StartActivity(Activity, false);
        }

        public virtual void ShowUpdateSideGameDetail()
        {
            SideGameChallengeDetailActivity.StartActivity(Activity, true);
        }

        public void ContinueToNextSetupView()
        {
            SelectChallengesActivity.StartActivity(Activity);
        }

        public void ContinueToActiveRoundView(CyleRa.Compete.Services.AppSettings.Model.RoundStartingView startingView)
        {
            // Closes the host activity; startingView does not change what happens.
            Activity.Finish();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        protected override void Dispose(bool disposing)
        {
            // The buttons are null if setup failed before SetupView, so unsubscribing is wrapped
            // and any exception is ignored.
            try
            {
                PrimaryBtn.Click -= PrimaryBtnClick;
                SecondaryBtn.Click -= SecondaryBtnClick;
            }
            catch { }
            ViewModel?.Dispose();
            // Cleared after disposal so the null-conditional calls, such as the one in OnDestroy,
            // skip it from then on.
            ViewModel = null;
            base.Dispose(disposing);
        }

        public void ReturnToRound()
        {
            // Leaves through the base fragment's back-toolbar handling.
            OnBackToolbar();
        }
    }
}
