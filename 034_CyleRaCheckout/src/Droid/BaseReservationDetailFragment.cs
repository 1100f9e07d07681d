/*
 * Base screen for one reservation's details, shown in a RecyclerView through
 * TeeTimeReservationViewAdapter; it also acts as the presenter that a ReservationHistoryManager
 * calls back into. OnCreate registers it on the manager, and OnStart raises
 * QueryReservationDetails with the id and sanitized flag from Arguments. Results arrive through
 * OnReservation, which stores the detail and redraws on the UI thread. A player-count change
 * raises AdjustReservation, and OnAdjustReservationResult reloads the invite-to-play fragment, or
 * queues that reload for OnResume if state is already saved. The manager's loading state drives
 * the swipe spinner, a blocking dialog fragment and whether adapter actions are enabled, and
 * OnDestroy unregisters from the manager.
 */
namespace CyleRa.Checkout.Droid
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Android.Content;
    using Android.Views;
    using Android.OS;
    using Android.Widget;

    using AndroidX.Fragment.App;
    using AndroidX.SwipeRefreshLayout.Widget;
    using AndroidX.RecyclerView.Widget;

    using Google.Android.Material.FloatingActionButton;

    using CyleRa.Mobile.Models.DataContracts;
    using CyleRa.Mobile.AppStyle.Droid;

    using CyleRa.Checkout.Model.Reservation;
    using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
    using CyleRa.Checkout.Droid.ReservationHistory;
    using CyleRa.Checkout.Droid.Util;
    using CyleRa.Checkout.Service;
    using CyleRa.Checkout.Service.Manager;
    using CyleRa.Checkout.Service.EventArguments;
    using CyleRa.Checkout.Service.Model;
    using CyleRa.Checkout.Service.Presenter;
    using CyleRa.Checkout.Service.Views;
    using ViewBlocker = Cylera.Mobile.TeetimeResult.Droid.ViewBlocker;

    /// <summary>
    /// Subclasses supply the manager, the container id, the invite fragment factory and
    /// ShowPayCheckIn. The cancel and modify hooks do nothing here unless overridden.
    /// </summary>
    public abstract class BaseReservationDetailFragment : BaseCheckoutModuleFragment
        , IReservationConfirmationDetailPresenter
        , IReservationAdjustorPresenter
        , IOnBackListener
        , IInviteToPlayFragmentProvider
        , IModifyReservationListener
    {
        protected static int ModifyReservationCode = 52;
        protected static int CancelReservationCode = 53;

        protected abstract int FragmentContainerId { get; }

        private RecyclerView recyclerView;

        // gets setup in OnCreateView
        protected SwipeRefreshLayout swipeRefresh;

        /// <summary>
        /// Kept across view recreation: OnCreateView builds it only while this field is null, and
        /// reuses the RecyclerView's adapter if one is already set.
        /// </summary>
        protected TeeTimeReservationViewAdapter viewAdapter;

        /// <summary>
        /// Null until SetInviteToPlayView creates it. ClearInviteToPlayView resets it so the next
        /// Set builds a fresh one from the current detail.
        /// </summary>
        protected Fragment inviteToPlayFragment;

        protected abstract ReservationHistoryManager GetReservationHistoryManager();

        public static string ReservationIdKey => ReservationDetailBundle.ReservationIdKey;
        public static string IsSanitizedReservationKey => ReservationDetailBundle.IsSanitizedReservationKey;

        public static string TriggerPayCheckInKey => ReservationDetailBundle.TriggerPayCheckInKey;

        protected virtual RecyclerView GetRecyclerView() => this.recyclerView;
        protected virtual TeeTimeReservationViewAdapter GetViewAdapter() => this.viewAdapter;

        /// <summary>
        /// The bundle getters give 0 or false when a key is absent, so missing arguments turn into
        /// reservation id 0 or false flags instead of an error.
        /// </summary>
        protected virtual long GetReservationIdFromArgs() => this.Arguments.GetLong(BaseReservationDetailFragment.ReservationIdKey);
        protected virtual bool GetIsSanitizedReservationFromArgs() => this.Arguments.GetBoolean(BaseReservationDetailFragment.IsSanitizedReservationKey);

        protected virtual bool GetTriggerPayCheckInFromArgs() => this.Arguments.GetBoolean(BaseReservationDetailFragment.TriggerPayCheckInKey);

        public event EventHandler<ReservationEventArgs> QueryReservationDetails; // subscribers must perform the actual query to the api
        public event EventHandler GetCancellationReasons; // subscribers must perform the call to the api to get the cancellation reasons
        private IList<CancellationReason> _cancellationReasons { get; set; } // subscribers should call onGetCancellationReasonsResult
        public event EventHandler<AdjustReservationEventArgs> AdjustReservation; // subscribers perform the api call to adjust the reservation

        /// <summary>
        /// Read from Arguments on every access and never cached. Because of this, writing false
        /// under TriggerPayCheckInKey in SetShouldShowPayCheckInAsync turns this property off for
        /// all later reads.
        /// </summary>
        protected virtual long ReservationId { get => this.GetReservationIdFromArgs(); }
        protected virtual bool IsSanitizedReservation { get => this.GetIsSanitizedReservationFromArgs(); }
        protected virtual bool TriggerPayCheckIn { get => this.GetTriggerPayCheckInFromArgs(); }

        protected virtual ReservationConfirmationDetail ReservationDetail { get; set; }

        /// <summary>
        /// True for any detail that is not a ShallowReservationConfirmationDetail, including a null
        /// detail, since an is-test on null is false.
        /// </summary>
        protected virtual bool IsReservationDetailNonCachedType => !(this.ReservationDetail is ShallowReservationConfirmationDetail);

        /// <summary>
        /// Sets the inviteToPlay view fragment class variable, and replaces it within it's container view.
        /// </summary>
        protected virtual void SetInviteToPlayView()
        {
            // Creates the fragment at most once per clear. It needs a non-shallow detail and
            // ShouldDisplayContainedView, and creating it does not add it to a container here.
            if (this.inviteToPlayFragment == null && this.IsReservationDetailNonCachedType && this.ShouldDisplayContainedView)
            {
                this.inviteToPlayFragment = this.NewInviteToPlayFragment(this.ReservationDetail);
            }
        }

        protected virtual void ClearInviteToPlayView()
        {
            if (this.inviteToPlayFragment == null)
            {
                return;
            }

            this.RemoveContainedFragment(this.inviteToPlayFragment);
            this.inviteToPlayFragment = null;
        }

        protected abstract Fragment NewInviteToPlayFragment(ReservationConfirmationDetail reservationConfirmation);

        /// <summary>
        /// Clear then Set rebuilds the fragment from the current ReservationDetail. The adapter
        /// refresh is posted to the RecyclerView so it runs after the current UI work.
        /// </summary>
        protected virtual void ReloadInviteToPlayView()
        {
            this.ClearInviteToPlayView();
            this.SetInviteToPlayView();
            this.GetRecyclerView().Post(() =>
            {
                this.GetViewAdapter().NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Set when an adjust result arrives after state was saved, when a plain Commit is not
        /// allowed. OnResume consumes it.
        /// </summary>
        protected bool ShouldReloadInviteToPlayerViewOnResume;
        private void QueueReloadInviteToPlayerView()
        {
            this.ShouldReloadInviteToPlayerViewOnResume = true;
        }

        /// <summary>
        /// Example: a confirmed golf reservation with 2 players and the section not hidden gives
        /// true. One player, another status or a non-golf range gives false.
        /// </summary>
        protected virtual bool ShouldDisplayContainedView => !TeeTimeCheckoutFlowResource.IsInviteToPlayOrPaySectionHidden &&
                                                                this.ReservationDetail != null &&
                                                                this.ReservationDetail.Status == ReservationStatus.Confirmed &&
                                                                this.ReservationDetail.ReservationPlayerCount > 1 &&
                                                                this.ReservationDetail.Facility.GolfRange == GolfRange.Golf;

        public virtual Fragment InviteToPlayFragment => this.inviteToPlayFragment;

        /// <summary>
        /// Uses a plain Commit, so it must run before the host saves state. The adapter is notified
        /// right after the transaction.
        /// </summary>
        public void AddContainedFragment(Fragment containedFragment, int containerResourceId)
        {
            this.FragmentManager.BeginTransaction().Replace(containerResourceId, containedFragment).Commit();
            this.GetViewAdapter().OnContainedFragmentAdded(containedFragment);
        }

        public void RemoveContainedFragment(Fragment containedFragment)
        {
            this.FragmentManager.BeginTransaction().Remove(containedFragment).Commit();
            this.GetViewAdapter().OnContainedFragmentRemoved(containedFragment);
        }

        protected FloatingActionButton _shareFab;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Registers this fragment as both presenters so the manager's callbacks reach it;
            // OnDestroy clears both.
            this.GetReservationHistoryManager().ConfirmationDetailPresenter = this;
            this.GetReservationHistoryManager().ReservationAdjustorPresenter = this;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = this.LayoutInflater.Inflate(Resource.Layout.fragment_tee_time_reservation_detail, container, false);

            this.swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            // The swipe gesture is off. The layout serves only as a loading spinner driven by
            // OnUiThreadUpdateLoadingUi.
            this.swipeRefresh.Enabled = false;

            SwipeRefreshUtil.SetSwipeRefreshColors(this.swipeRefresh);

            this.recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            this.recyclerView.SetLayoutManager(new LinearLayoutManager(this.recyclerView.Context));

            if (this.viewAdapter == null)
            {
                this.viewAdapter = this.recyclerView.GetAdapter() == null
                    ? new TeeTimeReservationViewAdapter(this.Activity, this)
                    : this.recyclerView.GetAdapter() as TeeTimeReservationViewAdapter;
            }

            // Handlers are added each time a view is created and removed in OnDestroyView, so a
            // reused adapter does not collect duplicates. OnPriceDetailsExpanded is assigned
            // rather than added, so it needs no removal.
            this.viewAdapter.OnKeyActionEvent += this.OnKeyActionListener;
            this.viewAdapter.ShowPolicyEvent += this.ShowPolicyListener;
            this.viewAdapter.ShowDelayedPaymentDetailsEvent += this.ShowDelayedPaymentDetailsListener;
            this.viewAdapter.OnPriceDetailsExpanded = this.OnPriceDetailsExpanded;

            this.recyclerView.SetAdapter(this.viewAdapter);

            this._shareFab = view.FindViewById<FloatingActionButton>(Resource.Id.share);
            this._shareFab.Click += this.ShareReservation;

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Re-queries on every start, then redraws from any detail already held; the redraw
            // returns early while the detail is still null.
            this.TriggerQueryReservationDetails();
            this.OnUiThreadUpdateUi();
        }

        public override void OnResume()
        {
            base.OnResume();

            // The flag is cleared before reloading, so each queued result triggers one reload.
            if (this.ShouldReloadInviteToPlayerViewOnResume)
            {
                this.ShouldReloadInviteToPlayerViewOnResume = false;
                this.ReloadInviteToPlayerViewSafe();
            }

            BaseCheckoutModuleActivity.SetScreenTitle(this, ReservationHistoryDetailResource.ReservationDetailScreenTitle);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // The adapter's map view, when there is one, gets the fragment's lifecycle calls
            // forwarded by hand here, in OnPause and in OnDestroy.
            this.viewAdapter.MapView?.OnSaveInstanceState(outState);
            base.OnSaveInstanceState(outState);
        }
        public override void OnPause()
        {
            this.viewAdapter.MapView?.OnPause();
            base.OnPause();
        }

        public override void OnDestroyView()
        {
            this.viewAdapter.OnKeyActionEvent -= this.OnKeyActionListener;
            this.viewAdapter.ShowPolicyEvent -= this.ShowPolicyListener;
            this.viewAdapter.ShowDelayedPaymentDetailsEvent -= this.ShowDelayedPaymentDetailsListener;
            this._shareFab.Click -= this.ShareReservation;

            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            // Unregisters so the manager stops calling back into a destroyed fragment.
            this.GetReservationHistoryManager().ConfirmationDetailPresenter = null;
            this.GetReservationHistoryManager().ReservationAdjustorPresenter = null;

            this.viewAdapter.MapView?.OnDestroy();

            base.OnDestroy();
        }

        protected void TriggerQueryReservationDetails()
        {
            // The sender is null; subscribers get the id and the sanitized flag only through the
            // event args.
            this.QueryReservationDetails?.Invoke(null, new ReservationEventArgs(this.ReservationId, this.IsSanitizedReservation));
        }

        protected virtual void OnPriceDetailsExpanded()
        {
            this.OnUiThreadUpdateUi();
        }

        // This can also get triggered by IReservationConfirmationDetailPresenter.OnReservation
        // onPriceDetailsExpanded can also trigger this
        protected virtual void OnUiThreadUpdateUi()
        {
            // Nothing can be drawn until OnReservation has stored a detail.
            if (this.ReservationDetail == null)
            {
                return;
            }

            ReservationHistoryManager manager = this.GetReservationHistoryManager();

            // Set Pay & Check In Fields
            this.SetShouldShowPayCheckInAsync();

            ReservationConfirmationDetail detail = this.ReservationDetail;
            // VIP accounts are passed as not golfers when the adapter data is built.
            bool isGolfer = !manager.IsAuthenticatedAccountVip;
            ReservationHistoryDetailScreenUtil.SetData(this.viewAdapter, detail.RateTags, detail, isGolfer);

            this.viewAdapter.ShowPayCheckIn = this.ShowPayCheckIn;
            this.viewAdapter.PayCheckInBtnLabel = manager.GetPayCheckInBtnLabel();

            // This refresh can still see the previous pay-check-in flags, because the async call
            // above is not awaited. That call refreshes again once its answers arrive.
            this.RefreshViewAdapterSafely(this.recyclerView);

            this.SetInviteToPlayView();

            // The share button appears only for a tee time still in the future, and only if it is
            // hidden right now.
            if (detail.Invoice.Time > DateTime.Now && this._shareFab.Visibility == ViewStates.Gone)
            {
                this._shareFab.Show();
            }
        }

        protected virtual async Task SetShouldShowPayCheckInAsync()
        {
            ReservationHistoryManager manager = this.GetReservationHistoryManager();
            // Both answers are awaited in turn before a single refresh on the UI thread.
            this.viewAdapter.ShouldShowPayCheckInBtn = await manager.ShouldShowPayCheckInBtnAsync(this.ReservationDetail);
            this.viewAdapter.AllPlayersAreCheckedIn = await manager.GetAllPlayersAreCheckedInAsync(this.ReservationDetail);
            this.RunOnUiThread(() =>
            {
                this.RefreshViewAdapterSafely(this.recyclerView);
            });

            Console.WriteLine($"TriggerPayCheckIn = {this.TriggerPayCheckIn}");
            if (this.viewAdapter.ShouldShowPayCheckInBtn && this.TriggerPayCheckIn)
            {
                // The argument is cleared before opening, so a later OnStart or redraw does not
                // open pay-check-in again from the same deeplink.
                this.Arguments.PutBoolean(BaseReservationDetailFragment.TriggerPayCheckInKey, false);
                Console.WriteLine($"Opening PayCheckIn via Deeplink");
                await Task.Delay(600);
                this.RunOnUiThread(() =>
                {
                    this.ShowPayCheckIn();
                });
            }
        }

        protected abstract void ShowPayCheckIn();

        protected virtual void ShowPolicyListener(object sender, PolicyItemEventArgs args)
        {
            PolicyItem policyItem = args.PolicyItem;
            // The hot-deal flag falls back to false when there is no invoice.
            GolfRange facilityType = this.ReservationDetail.Facility.GolfRange;
            this.ShowHtml(
                CyleRa.Checkout.Model.Invoice.PolicyItemUtil.GetTitle(policyItem.Key, facilityType, this.ReservationDetail?.Invoice?.IsHotDeal ?? false),
                policyItem.Details);
        }

        protected virtual void ShowHtml(string title, string body)
            => CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, title, body);

        protected virtual void ShareReservation(object sender, EventArgs args)
        {
            ShareUtil.ShareTeeTime(this.Activity, this.ReservationDetail, "");
        }

        protected virtual void ShowDelayedPaymentDetailsListener(object sender, EventArgs args)
        {
            this.RunOnUiThread(() =>
            {
                this.ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.DelayedPaymentDetails, TeeTimeCheckoutFlowResource.DelayedPayment);
            });
        }

        protected virtual void OnKeyActionListener(object sender, Cylera.Mobile.Services.Common.EventArguments.StringEventArgs args)
        {
            string key = args.Value;
            // Keys not matched here are ignored.
            if (key == CheckoutActionKey.CancelReservation)
                this.StartCancellationProcess();
            else if (key == CheckoutActionKey.ModifyReservation)
                this.StartModifyProcess();
            else if (key == CheckoutActionKey.OpenMasterPassSite)
                this.OpenMasterPass();
            else if (key == CheckoutActionKey.PurchaseVip)
                this.OpenVipPurchase();
            else if (key == CheckoutActionKey.WriteCourseReview)
                this.WriteCourseReview();
        }

        protected virtual void StartCancellationProcess()
        {
        }

        protected virtual void StartModifyProcess()
        {
        }

        /// <summary>
        /// The new player count chosen in the modify dialog goes to the manager, which changes the
        /// reservation and answers through the adjustor callbacks.
        /// </summary>
        public virtual void OnModifyReservation(int numOfPlayers)
        {
            this.AdjustReservation?.Invoke(this, new AdjustReservationEventArgs(this.ReservationId, numOfPlayers, null, null));
        }

        protected virtual void OpenMasterPass()
        {
            string url = CyleRa.Checkout.Service.CheckoutModuleConfig.MasterPassAdUrl;
            // A failure to open the URL goes through OnException to the error dialog.
            OpenUrlUtil.OpenUrl(this, url, exception => OnException(exception));
        }

        protected virtual void OpenVipPurchase()
        {
            this.ShowAcknowledgeDialog("Open VIP purchase");
        }

        protected virtual void WriteCourseReview()
        {
            this.ShowAcknowledgeDialog("Open write course review");
        }

        protected virtual bool IsLoading()
        {
            ReservationHistoryManager manager = this.GetReservationHistoryManager();

            // Counts as loading while either a detail query or an adjust is running.
            return manager.IsLoadingReservationDetail || manager.IsAdjustingReservation();
        }

        public void UpdateLoadingUi()
        {
            this.RunOnUiThread(this.OnUiThreadUpdateLoadingUi);
        }

        /// <summary>
        /// The detail is assigned and the screen redrawn together on the UI thread, so the redraw
        /// always sees the new detail.
        /// </summary>
        public virtual void OnReservation(ReservationConfirmationDetail details)
        {
            try
            {
                this.RunOnUiThread(() =>
                {
                    this.ReservationDetail = details;
                    this.OnUiThreadUpdateUi();
                });
            }
            catch (Exception e)
            {
                this.OnException(e);
            }
        }

        public virtual void OnNotAuthenticated()
        {
            this.RunOnUiThread(() => this.ShowAcknowledgeDialog("Not authenticated"));
        }

        public void OnGetCancellationReasonsResult(IList<CancellationReason> reasons)
        {
        }

        protected virtual void ReloadInviteToPlayerViewSafe()
        {
            try
            {
                this.RunOnUiThread(this.ReloadInviteToPlayView);
            }
            catch (Exception e)
            {
                this.OnException(e);
            }
        }

        public void OnAdjustReservationResult(ReservationDetailChange detailChange, int playerCount)
        {
            // IsStateSaved means a commit now is not allowed, so the reload waits for OnResume.
            if (this.IsStateSaved)
            {
                // Queue it
                this.QueueReloadInviteToPlayerView();
            }
            else
                this.ReloadInviteToPlayerViewSafe();
        }

        protected virtual void OnUiThreadUpdateLoadingUi()
        {
            // wrapped in post for when using navigation screens on phone, the pushing of callback to the ui thread won't happen to correctly refersh the screen
            this.swipeRefresh.Post(() => this.swipeRefresh.Refreshing = this.IsLoading());

            var busy = this.IsLoading();
            this.IsBusy(busy);

            // Adapter actions are disabled while a query or adjust is running.
            this.viewAdapter.EnableActions = !busy;
        }

        public virtual void OnException(Exception e)
        {
            this.RunOnUiThread(() => this.ShowErrorDialog(e));
        }

        public bool OnBack()
        {
            return this.GetReservationHistoryManager().IsAdjustingReservation();
        }

        public void IsBusy(bool show)
        {
            this.RunOnUiThread(() =>
            {
                // Any existing blocker is removed before a new one is added, so calling with true
                // twice still leaves one. CommitAllowingStateLoss lets this run even after state
                // is saved.
                var blocker = this.FragmentManager.FindFragmentByTag(ViewBlocker.BLOCKER_FRAG_TAG);

                if (blocker != null)
                {
                    this.FragmentManager.BeginTransaction().Remove(blocker).CommitAllowingStateLoss();
                    blocker = null;
                }

                if (show)
                {
                    blocker = new ViewBlocker();
                    this.FragmentManager.BeginTransaction().Add(blocker, ViewBlocker.BLOCKER_FRAG_TAG).CommitAllowingStateLoss();
                }
            });
        }

        /// <summary>
        /// Explicit interface member that exposes this fragment's own FragmentManager to
        /// invite-to-play code.
        /// </summary>
        FragmentManager IInviteToPlayFragmentProvider.FragmentManager => this.FragmentManager;
    }
}
