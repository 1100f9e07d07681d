using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.ImageService;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ReservationHistory
{
    /// <summary>
    /// Base screen for the reservation history: it is the manager's history presenter while
    /// started, shows the list (more pages load at its bottom, pull to refresh reloads), or a
    /// message with an action when there is nothing to show or the customer must log in first.
    /// </summary>
    public abstract class BaseReservationHistoryFragment : BaseCheckoutModuleFragment,
        IReservationHistoryPresenter,
        SwipeRefreshLayout.IOnRefreshListener
    {
        public event EventHandler<BoolEventArgs> QueryReservationHistory;

        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected ReservationHistoryViewAdapter viewAdapter;
        protected ListBottomDetector listBottomDetector;
        protected ViewSwitcher viewSwitcher;
        protected StaticInformationView staticInformationView;

        protected abstract int FragmentContainerId { get; }

        protected abstract IBitmapImageService GetBitmapImageService();

        protected abstract ReservationHistoryManager GetReservationHistoryManager();

        protected abstract BaseReservationDetailFragment NewReservationDetailFragment(long reservationId, bool isSanitizedReservation);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_reservation_history, container, false);

            SetupToolbar(view.FindViewById<Toolbar>(Resource.Id.toolbar));

            viewSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.viewSwitcher);

            staticInformationView = new StaticInformationView(view.FindViewById(Resource.Id.info_view_includes));
            staticInformationView.OnActionEvent += OnStaticViewAction;

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            swipeRefresh.SetOnRefreshListener(this);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            listBottomDetector = new ListBottomDetector(recyclerView);

            // A subclass may have set its own adapter before calling this.
            if (viewAdapter == null)
            {
                viewAdapter = new ReservationHistoryViewAdapter(GetBitmapImageService());
            }
            viewAdapter.ReservationSelectEvent += OnReservationSelect;
            recyclerView.SetAdapter(viewAdapter);

            return view;
        }

        public override void OnDestroyView()
        {
            viewAdapter.ReservationSelectEvent -= OnReservationSelect;
            staticInformationView.OnActionEvent -= OnStaticViewAction;
            staticInformationView.Dispose();
            base.OnDestroyView();
        }

        protected virtual void SetupToolbar(Toolbar toolbar)
        {
            if (toolbar != null)
            {
                toolbar.Title = ReservationHistoryResource.ReservationHistoryScreenTitle;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            GetReservationHistoryManager().HistoryPresenter = this;
            listBottomDetector.OnScrollToBottomEvent += OnLoadMore;
            TriggerQueryReservationHistory(false);
            OnUiThreadUpdateLoadingUi();
        }

        public override void OnStop()
        {
            listBottomDetector.OnScrollToBottomEvent -= OnLoadMore;
            GetReservationHistoryManager().HistoryPresenter = null;
            base.OnStop();
        }

        protected void TriggerQueryReservationHistory(bool queryMore)
        {
            QueryReservationHistory?.Invoke(this, new BoolEventArgs(queryMore));
        }

        protected void OnLoadMore(object sender, EventArgs args) => TriggerQueryReservationHistory(true);

        public virtual void OnRefresh()
        {
            GetReservationHistoryManager().ClearHistoryCache();
            TriggerQueryReservationHistory(false);
        }

        protected virtual void OnReservationSelect(object sender, ReservationEventArgs args)
        {
            OpenReservationDetail(args.ReservationId, args.IsSanitizedReservation);
        }

        protected virtual void OpenReservationDetail(long reservationId, bool isSanitizedReservation)
        {
            ShowFragment(FragmentContainerId, NewReservationDetailFragment(reservationId, isSanitizedReservation));
        }

        protected virtual void SwitchToContentView()
        {
            viewSwitcher.DisplayedChild = 0;
        }

        protected virtual void ShowStaticView(string title, string message, string action)
        {
            viewSwitcher.DisplayedChild = 1;
            staticInformationView.Title = title;
            staticInformationView.Message = message;
            staticInformationView.Action = action;
        }

        protected virtual void OnStaticViewAction(object sender, EventArgs args)
        {
            // The action is told by its text, as set by ShowStaticView.
            var action = staticInformationView.Action;
            if (action == ReservationHistoryResource.LoginToSeeReservationsAction)
            {
                OnLoginAction();
            }
            else if (action == ReservationHistoryResource.NoReservationsAction)
            {
                OnNoReservationsAction();
            }
        }

        protected virtual void OnLoginAction()
        {
        }

        protected virtual void OnNoReservationsAction()
        {
        }

        protected virtual void OnMainThreadNoHistoryData()
        {
            ShowStaticView(ReservationHistoryResource.NoReservationsTitle, ReservationHistoryResource.NoReservationsMessage, ReservationHistoryResource.NoReservationsAction);
        }

        public void UpdateLoadingUi() => RunOnUiThread(OnUiThreadUpdateLoadingUi);

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            swipeRefresh.Post(() => swipeRefresh.Refreshing = GetReservationHistoryManager().IsLoadingReservationHistory);
        }

        public virtual void RequireAuthentication()
        {
            RunOnUiThread(() => ShowStaticView(ReservationHistoryResource.LoginToSeeReservationsTitle, ReservationHistoryResource.LoginToSeeReservationsMessage, ReservationHistoryResource.LoginToSeeReservationsAction));
        }

        public virtual void UpdateReservationHistoryUi(ReservationConfirmationCollection data)
        {
            RunOnUiThread(() =>
            {
                viewAdapter.History = data;
                if (data.ReservationCount == 0)
                {
                    OnMainThreadNoHistoryData();
                }
                else
                {
                    SwitchToContentView();
                }
                RefreshViewAdapterSafely(recyclerView);
            });
        }

        public virtual void OnException(Exception e)
        {
            RunOnUiThread(() => ShowErrorDialog(e));
        }

        /// <summary>
        /// None by default; the manager then lists only the account's own reservations.
        /// </summary>
        public virtual Task<IList<ReservationConfirmation>> GetSanitizedReservations(string emailAddress) => Task.FromResult<IList<ReservationConfirmation>>(null);
    }
}
