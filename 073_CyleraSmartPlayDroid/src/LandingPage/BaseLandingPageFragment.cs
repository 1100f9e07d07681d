/*
 * Base fragment for the SmartPlay landing page tab. It builds a LandingPageViewModel in OnCreate,
 * and in OnCreateView it inflates the layout and wires both lists, pull-to-refresh and the menu
 * buttons. It implements the ILandingPageViewManager callbacks the view model uses to push results
 * back; loaded items go to a LandingPageAdapter, and a ViewAnimator switches between the landing
 * list and the nearby-course list. Location permission is checked in OnStart and on refresh.
 * OnResume re-enables the buttons, reports a refused permission and reloads. Subclasses supply the
 * landing page service and all navigation.
 */
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Cylera.Smart.Play.ViewModels.LandingPage;
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Smart.Play.Model;
using Cylera.Smart.Play.Model.Utils;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.Base;
using AndroidX.SwipeRefreshLayout.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;
using Model = Cylera.Smart.Play.Model;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    public abstract class BaseLandingPageFragment : BaseSmartPlayModuleFragment, ILandingPageViewManager, SwipeRefreshLayout.IOnRefreshListener
    {
        /// <summary>
        /// Request code sent with the location permission request, so results of this request can
        /// be told apart from others.
        /// </summary>
        public int PositionRequestCode
        {
            get { return 205; }
        }
        protected LandingPageViewModel viewModel;

        protected ViewAnimator viewAnimator;

        protected SwipeRefreshLayout swipeRefreshLayout;
        protected RecyclerView recyclerView;
        protected LinearLayoutManager layoutManager;
        protected RecyclerView recyclerViewCourse;
        protected LinearLayoutManager layoutManagerCourse;
        protected FrameLayout loading;

        protected View view;

        protected LinearLayout smartPlayMenu;
        protected Button startOrderButton;
        protected Button exploreMenuButton;

        public abstract Model.Services.LandingPage.ISmartPlayLandingPageService LandingPageService { get; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Bundle.GetLong returns 0 when the key is missing, so a missing id and an explicit 0
            // both end up as null, meaning no facility was given.
            if (Arguments != null)
            {
                this.FacilityId = Arguments.GetLong("FacilityId");
                if (this.FacilityId == 0)
                {
                    this.FacilityId = null;
                }
            }
            // The view model is created and initialized before any view exists. OnCreateView and
            // the later lifecycle methods use it, so this must run first.
            SetupViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            view = inflater.Inflate(Resource.Layout.fragment_landing_page, container, false);
            // SetupView fills the view fields used by the callbacks below; until it runs they are
            // null.
            SetupView(view);
            return view;
        }
        protected virtual void SetupViewModel()
        {
            viewModel = CreateViewModel();
            viewModel.Initialize();
        }

        protected virtual LandingPageViewModel CreateViewModel()
        {
            return new LandingPageViewModel(this, LandingPageService);
        }

        protected virtual void SetupView(View view)
        {
            viewAnimator = view.FindViewById<ViewAnimator>(Resource.Id.landing_page_view_animator);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeToRefresh);
            SetupRecyclerView(view);
            SetupSmartPlayMenu(view);

            // The fragment itself is the refresh listener, so a pull gesture calls OnRefresh.
            swipeRefreshLayout.SetOnRefreshListener(this);

            // Loading overlay toggled by IsBusy. It is separate from the swipe spinner driven by
            // ShowProgress and StopRefresh.
            loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
        }

        protected virtual void SetupSmartPlayMenu(View view)
        {
            smartPlayMenu = view.FindViewById<LinearLayout>(Resource.Id.smartplayMenu);
            startOrderButton = view.FindViewById<Button>(Resource.Id.startOrderButton);
            exploreMenuButton = view.FindViewById<Button>(Resource.Id.exploreMenuButton);

            // Disabling the button on tap stops a second tap from opening the menu twice. OnResume
            // enables both buttons again.
            startOrderButton.Click += (object e, EventArgs l) =>
            {
                startOrderButton.Enabled = false;
                ShowMenuButtonPress();
            };

            exploreMenuButton.Click += (object e, EventArgs l) =>
            {
                exploreMenuButton.Enabled = false;
                ShowMenuButtonPress();
            };
        }

        protected virtual void SetupRecyclerView(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // Both lists use vertical, non-reversed linear layouts built on the application
            // context.
            layoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

            recyclerViewCourse = view.FindViewById<RecyclerView>(Resource.Id.recyclerview_course);
            layoutManagerCourse = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
            recyclerViewCourse.SetLayoutManager(layoutManagerCourse);
            recyclerViewCourse.SetItemAnimator(new DefaultItemAnimator());
        }

        protected virtual void ShowProgress()
        {
            swipeRefreshLayout.Refreshing = true;
        }

        protected virtual void StopRefresh()
        {
            swipeRefreshLayout.Refreshing = false;
        }

        public long? FacilityId { get; set; }

        public bool IsSamsung { get; set; }

        /// <summary>
        /// A tab that is not shown keeps working in the background without navigating.
        /// </summary>
        public virtual bool IsOnBackgroundMode => !UserVisibleHint;

        /// <summary>
        /// Set just before the system permission dialog is requested. OnResume reads and clears it
        /// to check the outcome.
        /// </summary>
        protected bool PermissionRequested { get; set; } = false;

        public virtual void IsBusy(object sender, bool isBusy)
        {
            if (isBusy)
            {
                loading.Visibility = ViewStates.Visible;
            }
            else
            {
                loading.Visibility = ViewStates.Gone;
            }
        }

        public virtual void LoadViewModel()
        {
            viewModel.Load();
        }

        public virtual void OnLandingPageResult(IList<LandingPageItem> landingPageItems)
        {
            // A new adapter is built for each result instead of updating the old one, so
            // ToggleSmartPlayInfo always works on the latest item list.
            recyclerView.SetAdapter(new LandingPageAdapter(landingPageItems));
            RefreshViewAdapterSafely(recyclerView);
            // Ends the swipe spinner whether the load came from a pull or from OnResume.
            StopRefresh();
        }

        public abstract void ShowAllOrders();

        public abstract void ShowMenu();

        protected virtual void ShowMenuButtonPress()
        {
            //Indicate app restart smart play session to enable smart play for current transaction.
            viewModel?.RestartSmartPlaySession();
            // The session restart happens before navigation. Without a view model, the menu is
            // still shown.
            ShowMenu();
        }
        public abstract void ShowOrder(string orderId, long facilityId);

        public virtual void ToggleSmartPlayInfo(bool collapsed)
        {
            // Expects OnLandingPageResult to have set a LandingPageAdapter already; the info item
            // is the first SmartPlayInfoItem in its list.
            var adapter = recyclerView.GetAdapter() as LandingPageAdapter;

            var smartPlayInfoItem = adapter.Items.FirstOrDefault(l => l is SmartPlayInfoItem) as SmartPlayInfoItem;

            if (smartPlayInfoItem != null)
            {
                // Changing Collapsed changes the adapter's view type for this row, so the notify
                // below makes the list rebind it with the collapsed or expanded layout. The item's
                // Index must equal its list position for the right row to update.
                smartPlayInfoItem.Collapsed = collapsed;
                InvokeActionOnMainThread(() =>
                {
                    recyclerView.GetAdapter().NotifyItemChanged(smartPlayInfoItem.Index);
                });
            }
        }

        public virtual void ShowError(string message, Exception ex)
        {
            // Vendor and simple API exceptions show the given message. Any other exception,
            // including a null one, shows the generic unknown-error text instead.
            if (ex is VendorException)
            {
                ShowErrorAcknowledgeDialog(message);
            }
            else if (ex is SmartPlaySimpleApiException)
            {
                ShowErrorAcknowledgeDialog(message);
            }
            else
            {
                ShowErrorAcknowledgeDialog(ViewModels.Utils.CommonText.ErrorUnknown);
            }

            // The spinner stops after any error, so a failed pull does not leave it running.
            StopRefresh();
        }

        public virtual void BackToLandingPage(bool reload)
        {
            // Steps back from the nearby-course page that FindDifferentCourse moved to with
            // ShowNext.
            viewAnimator.ShowPrevious();
            if (reload)
            {
                viewModel.Load();
            }
        }

        public abstract void ShowCheckIn(Model.Data.SmartPlayReservationDetail reservation);

        public abstract void ShowPayAndCheckIn(long reservationId, long facilityId, List<Model.Data.Slot> avaliableBookingSlots);

        public virtual void FindDifferentCourse(List<BaseNearbyCourse> nearbyCourseList)
        {
            // Moves the animator to its next child, the nearby-course list, then fills that list.
            // BackToLandingPage returns with ShowPrevious.
            viewAnimator.ShowNext();
            recyclerViewCourse.SetAdapter(new LandingPageNearbyCourseAdapter(nearbyCourseList));
            RefreshViewAdapterSafely(recyclerViewCourse);
        }

        public virtual void OnRefresh()
        {
            // Pull-to-refresh rechecks permission and reloads the data when it is granted. Data is
            // also loaded in OnResume.
            RequestPositionPermission();
            // Without the permission nothing is loaded here. OnResume still loads on its own.
            if (ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.AccessFineLocation)
                 == Permission.Granted)
            {
                LoadViewModel();
            }
        }

        public virtual void RequestPositionPermission()
        {
            if (ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.AccessFineLocation)
                 != Permission.Granted)
            {
                // The request is made the first time, or when the rationale flag is true. Otherwise
                // the view model shows its permission error item instead of prompting.
                if (MayRequestPermission(Android.Manifest.Permission.AccessFineLocation))
                {
                    // Marked so OnResume, which runs again when the fragment resumes after the
                    // dialog, can check whether the permission was granted.
                    PermissionRequested = true;
                    ActivityCompat.RequestPermissions(Activity, new[] { Android.Manifest.Permission.AccessFineLocation }, PositionRequestCode);
                }
                else
                {
                    this.viewModel.LoadLocationPermissionError();
                }
            }
        }

        public virtual void LoadLocationPermissionError()
        {
            viewModel.LoadLocationPermissionError();
        }

        public abstract void ShowPlayerSelectionFragment(GolferCountSelectionFragment frag);

        public virtual void ShowPlayerSelectionBottomSheet(
            int playerCount,
            long reservationId,
            string title,
            string actionTitle,
            Action<int> selectPlayerAction)
        {
            // The bottom sheet gets the selection callback, both titles and the starting player
            // count, then the subclass decides how to show it.
            var frag = new GolferCountSelectionFragment(selectPlayerAction, title, actionTitle, playerCount);
            ShowPlayerSelectionFragment(frag);
        }

        public virtual void ShowAppSettings()
        {
            AppPermissionsUtil.OpenAppPermissions(Context);
        }

        public override void OnStart()
        {
            // Events are subscribed before base.OnStart and dropped again in OnStop, so the view
            // model reports to this fragment only while it is started.
            viewModel?.SubscribeEvents();
            base.OnStart();
            // Checked on every start, so the permission is requested whenever the tab starts
            // without it.
            RequestPositionPermission();
        }

        public override void OnStop()
        {
            viewModel?.UnsubscribeEvents();
            base.OnStop();
        }

        public override void OnResume()
        {
            base.OnResume();

            if (exploreMenuButton != null)
            {
                // Undoes the tap-time disabling from SetupSmartPlayMenu, and lets the view model
                // accept action clicks again.
                exploreMenuButton.Enabled = true;
            }
            if (startOrderButton != null)
            {
                startOrderButton.Enabled = true;
            }
            viewModel.EnableActionClick = true;

            // If the permission is still missing after a prompt and the rationale flag is true,
            // the user refused this time, so the error item is shown. A grant is picked up by the
            // Load below.
            if (PermissionRequested)
            {
                PermissionRequested = false;
                if (ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.AccessFineLocation)
                    != Permission.Granted)
                {
                    if (ActivityCompat.ShouldShowRequestPermissionRationale(
                      Activity, Android.Manifest.Permission.AccessFineLocation))
                    {
                        this.viewModel.LoadLocationPermissionError();
                    }
                }
            }
            // Loads on every resume, whatever the permission outcome.
            viewModel.Load();
        }

        public override void OnDestroy()
        {
            // The view model is disposed with the fragment and is only created again in a new
            // OnCreate.
            viewModel?.Dispose();
            base.OnDestroy();
        }

        public virtual void DisplaySmartPlayMenuButtons(bool isSmartPlayMenuEnabled, string startBtnLabel, string exploreBtnLabel)
        {
            // Invisible hides the menu but keeps its space in the layout, unlike Gone.
            smartPlayMenu.Visibility = isSmartPlayMenuEnabled ? ViewStates.Visible : ViewStates.Invisible;
            startOrderButton.Text = startBtnLabel;
            exploreMenuButton.Text = exploreBtnLabel;
        }
    }
}
