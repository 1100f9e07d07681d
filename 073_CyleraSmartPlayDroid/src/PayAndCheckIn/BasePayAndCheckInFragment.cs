/*
 * Runs a pay-and-check-in screen. OnCreate reads the reservation and facility ids from the
 * fragment arguments and builds a view model that receives this fragment as its view manager.
 * OnCreateView inflates the layout, wires the views and starts the first load. The view-manager
 * methods rebuild the list, toggle the loading overlay, show errors and move on to a confirmation
 * fragment. View model events are subscribed only between OnStart and OnStop. Subclasses supply
 * the container id, the confirmation fragment and the payment options screen.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Cylera.Smart.Play.Droid.Base;
using Cylera.Smart.Play.ViewModels.Utils;
using Android.Content;
using AndroidX.AppCompat.Widget;
using Cylera.Smart.Play.Droid.CheckIn;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Droid.Utils;
using AndroidX.Fragment.App;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public abstract class BasePayAndCheckInFragment : BaseSmartPlayModuleFragment, IPayAndCheckInViewManager
    {
        /// <summary>
        /// Golfer count the current list was built for; the change handler compares against it so
        /// that an unchanged selection does not reload.
        /// </summary>
        public int SelectedPlayerCount { get; set; } = 1;
        public const string ReservationIdArg = "ReservationIdArg";
        public const string FacilityIdArg = "FacilityIdArg";

        protected PayAndCheckInViewModel viewModel;

        protected View view;

        protected global::AndroidX.RecyclerView.Widget.RecyclerView recyclerView;

        protected PayAndCheckInAdapter adapter;

        protected Button purchaseBtn;

        protected TextView purchaseTotalLabel;

        protected FrameLayout loadingContainer;

        protected AndroidX.AppCompat.Widget.Toolbar toolbar;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                // Passing the current property value as the default keeps any id set before
                // creation (0 otherwise) when the argument key is absent.
                ReservationId = Arguments.GetLong(ReservationIdArg, ReservationId);
                FacilityId = Arguments.GetLong(FacilityIdArg, FacilityId);
            }
            // Manage create View Model
            viewModel = CreateViewModel();
        }

        /// <summary>
        /// Fragment container that ShowConfirmation replaces with the confirmation fragment.
        /// </summary>
        public abstract int ContainerId { get; }

        public long ReservationId { get; set; }

        public long FacilityId { get; set; }

        public override void OnStart()
        {
            // Pairs with the unsubscribe in OnStop, so view model events reach this fragment only
            // while it is started.
            viewModel?.SubscribeEvents();
            base.OnStart();
        }

        public override void OnStop()
        {
            viewModel?.UnsubscribeEvents();
            base.OnStop();
        }

        protected virtual PayAndCheckInViewModel CreateViewModel()
        {
            return new PayAndCheckInViewModel(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_pay_checkIn, container, false);

            SetupView(view);

            // Runs after SetupView so the purchase button, list and overlay exist before any
            // view-manager callback touches them.
            viewModel.Load();

            return view;
        }

        protected virtual void SetupView(View view)
        {
            recyclerView = view.FindViewById<global::AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.recyclerView);
            purchaseBtn = view.FindViewById<Button>(Resource.Id.purchaseBtn);
            purchaseTotalLabel = view.FindViewById<TextView>(Resource.Id.purchateTotalLabel);
            purchaseBtn.Click += OnPurchaseClick;
            loadingContainer = view.FindViewById<FrameLayout>(Resource.Id.loadingContainer);
        }

        protected virtual void OnClose()
        {
            // Marshalled to the main thread because this is also reached from dialog and toolbar
            // callbacks; the view model is disposed before the activity pops this screen.
            InvokeActionOnMainThread(() =>
            {
                Dismiss();
                (this.Activity as AndroidX.AppCompat.App.AppCompatActivity)?.OnBackPressed();
            });
        }

        protected virtual void Dismiss()
        {
            viewModel?.Dispose();
        }

        protected virtual void OnPurchaseClick(object sender, EventArgs e)
        {
            viewModel.PayAndCheckInNow();
        }

        public virtual void EnablePurchaseBtn(bool enable)
        {
            purchaseBtn.Enabled = enable;
            purchaseBtn.SetBackgroundResource(
                enable ? Resource.Drawable.sh_smartplay_pay_check_in_rounded_corners_green : Resource.Drawable.sh_smartplay_pay_check_in_rounded_corners_grey);
        }

        /// <summary>
        /// Shows the full-screen loading container while busy and removes it from layout otherwise.
        /// </summary>
        public void IsBusy(object sender, bool isBusy)
        {
            if (isBusy)
            {
                loadingContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                loadingContainer.Visibility = ViewStates.Gone;
            }
        }

        public virtual void OnError(string message, Exception ex, bool dismiss)
        {
            // A dismissing error shows a dialog whose action lands in OnDialogAction and closes
            // the screen; any other error only needs acknowledging.
            if (dismiss)
            {
                ShowActionDialog(CommonText.ErrorActionTitle, message, CommonText.ActionCloseText, PayAndCheckInError);
            }
            else
            {
                ShowErrorAcknowledgeDialog(message);
            }
        }

        public override void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
            // Closes the screen regardless of which dialog or button raised the action.
            OnClose();
        }

        public virtual void RefreshUi(IList<IPayCheckInItem> items)
        {
            // A new adapter is built on every refresh, so the golfer-count handler and layout
            // manager are reattached each time.
            adapter = new PayAndCheckInAdapter(Context, items);

            adapter.OnGolferCountChangeEvent = OnGolferCountChangeEvent;
            recyclerView.SetAdapter(adapter);
            var columnLayoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
            recyclerView.SetLayoutManager(columnLayoutManager);

            UpdateTitles();
        }

        protected virtual void UpdateTitles()
        {
            // The toolbar is found and set up only once, because SetupToolbar adds a new
            // navigation click handler on every call.
            if (toolbar == null)
            {
                toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                UiUtils.SetupToolbar(this.Activity as AndroidX.AppCompat.App.AppCompatActivity, toolbar, CommonText.CheckInAndPayTitle, OnClose);
            }

            toolbar.Title = viewModel.Title;
            purchaseBtn.Text = viewModel.Title;
            purchaseBtn.Visibility = ViewStates.Visible;
            purchaseTotalLabel.Text = viewModel.GetPurchaseTotalDue();
        }

        private void OnGolferCountChangeEvent(object sender, int newGolferCount)
        {
            // If there is not a change don't need to change
            if (SelectedPlayerCount == newGolferCount)
                return;
            SelectedPlayerCount = newGolferCount;
            System.Diagnostics.Debug.WriteLine($"BasePayAndCheckInViewController - OnGolferCountChangeListener: {SelectedPlayerCount}  ");
            viewModel.Load();
        }

        public virtual void ShowConfirmation(SmartPlayReservationDetail reservationDetail)
        {
            var checkInFragment = CreateConfirmationFragment();
            checkInFragment.ReservationDetail = reservationDetail;
            // Replaces the content of ContainerId, so this fragment is swapped out rather than
            // stacked under the confirmation.
            Activity.SupportFragmentManager.BeginTransaction().Replace(ContainerId, checkInFragment).Commit();
        }

        protected abstract BaseCheckInFragment CreateConfirmationFragment();

        public virtual void ShowSessionExpiredMessage(string title, string message, string actionText, global::System.Action action)
        {
            
        }

        public virtual void UpdatePaymentCell(int position)
        {
            // Refreshes a single row; before the first RefreshUi there is no adapter and nothing
            // happens.
            adapter?.NotifyItemChanged(position);
        }

        public static Bundle GetPayAndCheckInArguments(Bundle bundle, long reservationId, long facilityId)
        {
            // A null bundle is replaced with a new one, so the result always carries both ids.
            bundle = bundle ?? new Bundle();
            bundle?.PutLong(ReservationIdArg, reservationId);
            bundle?.PutLong(FacilityIdArg, facilityId);
            return bundle;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, including the first, to refresh the selected payment.
            viewModel?.UpdatePaymentSelected();
        }

        public abstract void OpenPaymentOptions();
    }
}
