/*
 * Sets up a round for the selected course (starting hole, tee box and players) in a RecyclerView
 * whose RoundDetailViewAdapter is filled mostly from RoundSetupManager state. From OnStart to
 * OnStop the fragment is the manager's round detail presenter. Each resume raises
 * QueryRoundDetailEvent, or shows an error when no course is selected, and OnRoundDetail passes
 * the answer to the adapter. The fragment also serves the hole and tee box pickers: they read
 * their options from it, and their choices are written back to both the manager and the adapter. A
 * ViewSwitcher swaps the list for a static panel on login or server errors, and subclasses provide
 * the game detail screen.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using CyleRa.CoursePlay.Service.EventArguments;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public abstract class BaseRoundDetailFragment : BaseRoundSetupFragment, IRoundDetailPresenter,
        IHoleSelectListener, ITeeBoxSelectListener
    {
        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected Button continueView;
        protected RoundDetailViewAdapter viewAdapter;
        protected TextView errorTextView;
        protected ViewSwitcher viewSwitcher;
        protected StaticInformationView staticInformationView;

        protected virtual string CourseId => RoundSetupManager.SelectedCourseId;
        protected virtual double? ScoringProfileHandicap => RoundSetupManager.ScoringUser?.Handicap;
        /// <summary>
        /// Null by default, in which case the adapter keeps whatever image service it already has.
        /// </summary>
        protected virtual IGolferImageService ImageService => null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_round_detail_course_play, container, false);

            viewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.view_switcher);

            var staticInformationContainer = view.FindViewById(Resource.Id.static_information_view_container);
            var actionLabel = staticInformationContainer.FindViewById<TextView>(Resource.Id.main_action);
            TextViewStyles.SetPrimaryStyleAsButton(actionLabel);
            staticInformationView = new StaticInformationView(staticInformationContainer);
            staticInformationView.OnActionEvent += OnStaticViewAction;

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            swipeRefresh.Enabled = false;

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));

            // The adapter is created once and reused when the view is rebuilt, so data it holds
            // carries over to the new RecyclerView.
            if (viewAdapter == null)
            {
                viewAdapter = GetViewAdapter();
            }

            if (ImageService != null)
            {
                viewAdapter.ImageService = ImageService;
            }

            recyclerView.SetAdapter(viewAdapter);

            continueView = view.FindViewById<Button>(Resource.Id.continue_action);
            continueView.Text = RoundSetupResource.ContinueAction;
            ButtonStyles.SetPrimaryStyle(continueView);

            errorTextView = view.FindViewById<TextView>(Resource.Id.errorLabel);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            RoundSetupManager.RoundDetailPresenter = this;
            // Attached on every start and detached in OnStop, so each one is subscribed exactly
            // once while the fragment is visible.
            viewAdapter.OnUserActionEvent += OnUserAction;
            viewAdapter.OnFriendSelectEvent += OnFriendSelect;
            continueView.Click += OpenNextScreen;
        }

        public override void OnResume()
        {
            base.OnResume();

            BaseCoursePlayModuleActivity.SetScreenTitle(this, RoundSetupResource.RoundDetailScreenTitle);

            // Every resume returns to the list and queries again. This differs from the course
            // detail screen, which queries only when data is missing.
            SwitchToContentView();
            if (!string.IsNullOrWhiteSpace(CourseId))
            {
                QueryRoundDetailEvent?.Invoke(null, new StringEventArgs(CourseId));
            }
            else
            {
                ShowError();
            }

            // Shows cached manager state straight away while the query runs.
            OnUiThreadUpdateRecyclerView();
            OnUiThreadUpdateLoadingUi();
        }

        public override void OnStop()
        {
            continueView.Click -= OpenNextScreen;
            viewAdapter.OnUserActionEvent -= OnUserAction;
            viewAdapter.OnFriendSelectEvent -= OnFriendSelect;
            RoundSetupManager.RoundDetailPresenter = null;
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            // Pairs with the subscription made in OnCreateView, because that handler belongs to
            // the view's lifetime rather than the start/stop cycle.
            staticInformationView.OnActionEvent -= OnStaticViewAction;
            base.OnDestroyView();
        }

        protected virtual RoundDetailViewAdapter GetViewAdapter()
        {
            return new RoundDetailViewAdapter();
        }

        protected virtual void OnUiThreadUpdateRecyclerView()
        {
            SetViewSourceData();
            RefreshViewAdapterSafely(recyclerView);
        }

        protected virtual void SetViewSourceData()
        {
            // Copies the current selections from the manager. TeeDetails is not set here and comes
            // only from OnUiThreadOnRoundDetail.
            viewAdapter.CourseInformation = RoundSetupManager.GetCachedMinimalInformation(CourseId);
            viewAdapter.StartingHole = RoundSetupManager.StartingHole;
            viewAdapter.TeeDetail = RoundSetupManager.SelectedTeeDetail;
            viewAdapter.CyleRaUser = RoundSetupManager.CyleRaUser;
            viewAdapter.ScoringUser = RoundSetupManager.ScoringUser;
            viewAdapter.ScoringFriends = RoundSetupManager.FriendsInPlay;
            viewAdapter.MaxPlayersAllowed = RoundSetupManager.MaxPlayersAllowed;
        }

        protected virtual void SwitchToContentView()
        {
            // Child 0 is the list content. Child 1 is the static information panel used by
            // ShowStaticView.
            viewSwitcher.DisplayedChild = 0;
        }


        protected virtual void OpenNextScreen(object sender, EventArgs args)
        {
            // Calls the override below, so the next screen also receives this fragment's
            // Arguments.
            ShowFragment(NewGameDetailFragment());
        }

        protected abstract Fragment NewGameDetailFragment();

        protected virtual void OnUserAction(object sender, StringEventArgs args)
        {
            var action = args.Value;

            // Compares the adapter's action string with the CoursePlayModuleAction constants. An
            // unknown action does nothing.
            if (action == CoursePlayModuleAction.SelectStartingHole)
            {
                ShowHoleSelect();
                return;
            }

            if (action == CoursePlayModuleAction.SelectTeeBox)
            {
                ShowTeeBoxSelect();
                return;
            }

            if (action == CoursePlayModuleAction.OnRoundSetupUserSelect)
            {
                OnUserSelect();
                return;
            }

            if (action == CoursePlayModuleAction.AddGolferToRound)
            {
                AddNewGolfer();
            }
        }

        protected virtual void OnFriendSelect(object sender, FriendEventArgs args)
        {
            EditScoringFriend(args.Friend);
        }

        protected virtual void ShowHoleSelect()
        {
            var fragment = new HoleSelectFragment();
            // Makes this fragment the dialog's target with request code 0. This fragment
            // implements IHoleSelectListener and ITeeBoxSelectListener.
            fragment.SetTargetFragment(this, 0);
            fragment.Show(FragmentManager, "holeSelect");
        }

        protected virtual void ShowTeeBoxSelect()
        {
            var fragment = new TeeBoxSelectFragment();
            fragment.SetTargetFragment(this, 0);
            fragment.Show(FragmentManager, "teeBoxSelect");
        }

        protected virtual void OnUserSelect()
        {
            // Shows a fixed acknowledgement message unless a subclass overrides it.
            ShowAcknowledgeDialog("User is selected, take action");
        }

        protected virtual void EditScoringFriend(Friend friend)
        {
            OpenEditGolfer(friend);
        }

        protected virtual void AddNewGolfer()
        {
            // A null FriendsInPlay counts as 0. For example, with 5 friends in total and 3
            // playing, the friend picker opens. With 3 and 3, the golfer editor opens with no
            // initial golfer.
            var totalCount = RoundSetupManager.TotalFriendCount;
            var playingCount = RoundSetupManager.FriendsInPlay?.Count ?? 0;

            if (totalCount > playingCount)
            {
                ShowFragment(NewFriendSelectFragment());
                return;
            }

            OpenEditGolfer(null);
        }

        protected virtual Fragment NewFriendSelectFragment()
        {
            return new RoundSetupSelectScoringFriendFragment();
        }

        protected virtual void OpenEditGolfer(Friend friend)
        {
            ShowFragment(NewEditGolferFragment(friend));
        }

        protected virtual Fragment NewEditGolferFragment(Friend friend)
        {
            return new RoundSetupEditGolferFragment {InitialGolferInEdit = friend};
        }

        /// <summary>
        /// Every single-argument ShowFragment call in this class passes this fragment's Arguments
        /// along.
        /// </summary>
        protected override void ShowFragment(Fragment fragment)
        {
            ShowFragment(fragment, Arguments);
        }

        public event EventHandler<StringEventArgs> QueryRoundDetailEvent;

        public void UpdateLoadingUi()
        {
            RunActionOnUiThread(OnUiThreadUpdateLoadingUi);
        }

        public void OnRoundDetail(IMinimalCourseInformation information, IList<TeeDetail> teeDetails)
        {
            RunActionOnUiThread(() => { OnUiThreadOnRoundDetail(information, teeDetails); });
        }

        public virtual void OnRoundDetailException(Exception e)
        {
            RunActionOnUiThread(() => { ShowErrorDialog(e); });
        }

        public void OnScoringFriendsUpdated()
        {
            RunActionOnUiThread(OnUiThreadUpdateRecyclerView);
        }

        public virtual void OnAuthenticationRequired(string title, string message, string actionLogin,
            string actionCreateAccount)
        {
            // The panel's action is actionLogin, which OnStaticViewAction later matches against
            // RoundDetailLoginRequiredAction.
            RunActionOnUiThread(() => { ShowStaticView(title, message, actionLogin); });
        }

        public virtual void OnServerError(string title, string message, string action)
        {
            RunActionOnUiThread(() => { ShowStaticView(title, message, action); });
        }

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            // The refreshing flag is posted to the view's message queue, so it is applied on a
            // later UI pass. The continue button is enabled right away and stays disabled while
            // loading.
            swipeRefresh.Post(() => { swipeRefresh.Refreshing = RoundSetupManager.IsLoadingRoundDetail(); });
            continueView.Enabled = !RoundSetupManager.IsLoadingRoundDetail();
            // Continue is visible only with a signed-in user and a visible list. For example, it
            // stays hidden while the error text replaces the list.
            continueView.Visibility = RoundSetupManager.CyleRaUser != null && recyclerView.Visibility == ViewStates.Visible
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        protected virtual void OnUiThreadOnRoundDetail(IMinimalCourseInformation information,
            IList<TeeDetail> teeDetails)
        {
            // Because && binds tighter than ||, the error shows when the information or the tees
            // is null, or when the information has 0 holes and an empty name and an empty phone.
            // For example, 18 holes with an empty name still passes.
            if (information == null || teeDetails == null ||
                information.HoleCount == 0 && string.IsNullOrEmpty(information.Name) &&
                string.IsNullOrEmpty(information.PhoneNumber))
            {
                ShowError();
                return;
            }

            HideError();
            viewAdapter.CourseInformation = information;
            viewAdapter.TeeDetails = teeDetails;
            OnUiThreadUpdateRecyclerView();
        }

        /// <summary>
        /// Shows the scorecard-unavailable message in place of the list and the continue button.
        /// </summary>
        private void ShowError()
        {
            recyclerView.Visibility = ViewStates.Gone;
            continueView.Visibility = ViewStates.Gone;
            errorTextView.Text = RoundSetupResource.ErrorScorecardsNotAvailable;
            errorTextView.Visibility = ViewStates.Visible;
        }

        private void HideError()
        {
            // Continue is shown again only when a signed-in user exists.
            continueView.Visibility = RoundSetupManager?.CyleRaUser != null ? ViewStates.Visible : ViewStates.Gone;
            recyclerView.Visibility = ViewStates.Visible;
            errorTextView.Visibility = ViewStates.Gone;
        }

        protected virtual void ShowStaticView(string title, string message, string action, int imageResId = 0)
        {
            // The panel stays in front until SwitchToContentView runs on the next resume.
            viewSwitcher.DisplayedChild = 1;
            staticInformationView.ImageResId = imageResId;
            staticInformationView.Title = title;
            staticInformationView.Message = message;
            staticInformationView.Action = action;
        }

        protected virtual void OnStaticViewAction(object sender, System.EventArgs args)
        {
            // Dispatches by text, so the panel's action string must exactly equal one of the two
            // resource strings. Any other action is ignored.
            var action = staticInformationView.Action;

            if (action == RoundSetupResource.RoundDetailLoginRequiredAction)
            {
                OnLoginAction();
                return;
            }

            if (action == RoundSetupResource.RoundDetailServerErrorAction)
            {
                OnServerErrorAction();
            }
        }

        protected virtual void OnLoginAction()
        {
            ShowAcknowledgeDialog(RoundSetupResource.RoundDetailLoginRequiredAction);
        }

        protected virtual void OnServerErrorAction()
        {
        }

        /// <summary>
        /// The hole picker's numbering starts at 1 and lays holes out in 6 columns, unless a
        /// subclass overrides these.
        /// </summary>
        public virtual int FirstHoleNumber => 1;

        /// <summary>
        /// Requires the adapter's course information to be loaded before the hole picker reads it.
        /// </summary>
        public int HoleCount => viewAdapter.CourseInformation.HoleCount;

        public virtual int HoleSelectColumnCount => 6;

        public int SelectedHoleNumber => viewAdapter.StartingHole;

        public void OnHoleSelect(int holeNumber)
        {
            // The manager keeps the choice for the rest of setup, and the adapter shows it
            // immediately.
            RoundSetupManager.StartingHole = holeNumber;
            viewAdapter.StartingHole = holeNumber;
            RefreshViewAdapterSafely(recyclerView);
        }


        public IList<TeeDetail> TeeDetails => viewAdapter.TeeDetails;

        public TeeDetail SelectedTeeBox => viewAdapter.TeeDetail;

        public void OnTeeBoxSelect(TeeDetail teeDetail)
        {
            // The same dual update as OnHoleSelect, applied to the tee box.
            RoundSetupManager.SelectedTeeDetail = teeDetail;
            viewAdapter.TeeDetail = teeDetail;
            RefreshViewAdapterSafely(recyclerView);
        }
    }
}
