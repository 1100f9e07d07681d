/*
 * Shows the result of a checkout as a RecyclerView list and ends the flow from it. OnCreateView
 * builds the adapter and wires its key-action, policy and delayed-payment events, plus the share
 * button. OnStart ends the flow at once when there is no CheckoutData; otherwise it runs UpdateUi,
 * which fills the adapter and lazily creates the invite-to-play and ad fragments the adapter hosts
 * through the provider interfaces. Back and the primary action both end the flow with the purchase
 * flags that GetConfirmationArguments stored in the arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.FloatingActionButton;
using CyleRa.Checkout.Droid.Model;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.EventArguments;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid
{
    public abstract class BaseTeeTimeConfirmationFragment : BaseCheckoutFlowFragment, IOnBackListener,
        TeeTimeConfirmationView.IInviteToPlayFragmentProvider,
        TeeTimeConfirmationView.IAdFragmentProvider
    {
        protected const string PURCHASES_KEY = "PURCHASES_KEY";

        /// <summary>
        /// Dialog code of the tee-time policy shown from the confirmation, as on the checkout.
        /// </summary>
        protected static int AcceptAgreementsDialogCode = 205;

        private RecyclerView recyclerView;
        protected TeeTimeConfirmationViewAdapter viewAdapter;

        protected FloatingActionButton _shareFab;
        
        protected Fragment inviteToPlayFragment;
        protected Fragment adViewFragment;
        
        protected abstract IAccountManager GetAccountManager();
        
        protected abstract Fragment NewInviteToPlayFragment(ReservationConfirmation reservationConfirmation);
        protected abstract Fragment NewAdViewFragment(ReservationConfirmation reservationConfirmation);

        /// <summary>
        /// Builds the arguments this fragment reads in EndCheckoutFlow. A flag is true when the
        /// matching result exists, so a tee-time result with no product result gives
        /// IsTeeTimePurchased true and IsVipPurchased false.
        /// </summary>
        public static Bundle GetConfirmationArguments(TeeTimeCheckoutData checkoutData)
        {
            var args = new Bundle();
            args.PutParcelable(PURCHASES_KEY, new CheckoutPurchasesParcelable
            {
                IsTeeTimePurchased = checkoutData.TeeTimeResult != null,
                IsVipPurchased = checkoutData.ProductResult != null
            });
            return args;
        }

        /// <summary>
        /// The VIP section shows only when checkout data exists and the account is not already VIP.
        /// </summary>
        protected virtual bool ShowVip => CheckoutData != null && !GetAccountManager().IsVip();

        protected virtual RecyclerView GetRecyclerView() => recyclerView;

        protected virtual TeeTimeConfirmationViewAdapter GetViewAdapter() => viewAdapter;

        public virtual Fragment InviteToPlayFragment => inviteToPlayFragment;

        /// <summary>
        /// All four conditions must hold: the section is not hidden by resources, the user is
        /// authenticated, the golf range is local, and more than one player is reserved. A missing
        /// callback counts as not authenticated and a missing result counts as zero players, so a
        /// 2-player reservation qualifies and a 1-player one does not.
        /// </summary>
        protected virtual bool ShouldDisplayContainedView =>
            !TeeTimeCheckoutFlowResource.IsInviteToPlayOrPaySectionHidden
            && (CheckoutData.IsAuthenticated?.Invoke() ?? false)
            && (CheckoutData.TeeTimeResult?.ReservationPlayerCount ?? 0) > 1
            && CheckoutData.GolfRange == GolfRange.Local;

        protected virtual void SetInviteToPlayView()
        {
            // Created at most once. While the conditions fail the field stays null, and the check
            // repeats on each UpdateUi.
            if (inviteToPlayFragment == null)
            {
                if (ShouldDisplayContainedView)
                {
                    inviteToPlayFragment = NewInviteToPlayFragment(CheckoutData.TeeTimeResult);
                }
            }
        }

        /// <summary>
        /// Commits the replacement, then informs the adapter of the new fragment through
        /// OnContainedFragmentAdded. RemoveContainedFragment mirrors this with
        /// OnContainedFragmentRemoved.
        /// </summary>
        public void AddContainedFragment(Fragment containedFragment, int containerResourceId)
        {
            FragmentManager.BeginTransaction()
                .Replace(containerResourceId, containedFragment)
                .Commit();
            GetViewAdapter().OnContainedFragmentAdded(containedFragment);
        }

        public void RemoveContainedFragment(Fragment containedFragment)
        {
            FragmentManager.BeginTransaction()
                .Remove(containedFragment)
                .Commit();
            GetViewAdapter().OnContainedFragmentRemoved(containedFragment);
        }
        
        public virtual Fragment AdViewFragment => adViewFragment;

        protected virtual bool ShouldDisplayAdView =>
            !TeeTimeCheckoutFlowResource.IsExternalAdSectionHidden;

        /// <summary>
        /// Like SetInviteToPlayView, the ad fragment is made once, and only while the ad section is
        /// not hidden.
        /// </summary>
        protected virtual void SetAdView()
        {
            if (adViewFragment == null)
            {
                if (ShouldDisplayAdView)
                {
                    adViewFragment = NewAdViewFragment(CheckoutData.TeeTimeResult);
                }
            }
        }
        
        /// <summary>
        /// Same steps as AddContainedFragment, used for the ad fragment.
        /// </summary>
        public void AddContainedAdFragment(Fragment containedFragment, int containerResourceId)
        {
            FragmentManager.BeginTransaction()
                .Replace(containerResourceId, containedFragment)
                .Commit();
            GetViewAdapter().OnContainedFragmentAdded(containedFragment);
        }

        public void RemoveContainedAdFragment(Fragment containedFragment)
        {
            FragmentManager.BeginTransaction()
                .Remove(containedFragment)
                .Commit();
            GetViewAdapter().OnContainedFragmentRemoved(containedFragment);
        }
        
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_tee_time_confirmation, container, false);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));

            // Removes the handler from an adapter left by an earlier view before a new adapter
            // replaces it.
            if (viewAdapter != null)
            {
                viewAdapter.OnKeyActionEvent -= OnKeyActionListener;
            }

            viewAdapter = MakeViewAdapter();
            viewAdapter.OnKeyActionEvent += OnKeyActionListener;

            // These subscriptions and the share click are removed in OnDestroyView, keeping them
            // paired with the view's lifetime.
            viewAdapter.ShowPolicyEvent += ShowPolicyListener;
            viewAdapter.ShowDelayedPaymentDetailsEvent += ShowDelayedPaymentDetailsListener;

            recyclerView.SetAdapter(viewAdapter);

            _shareFab = view.FindViewById<FloatingActionButton>(Resource.Id.share);
            _shareFab.Click += ShareReservation;

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Without checkout data there is nothing to show, so the flow ends and UpdateUi is
            // skipped.
            if(CheckoutData == null)
            {
                EndCheckoutFlow();
                return;
            }

            UpdateUi();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Set on each resume rather than once, so it is reapplied whenever this fragment
            // becomes active again.
            BaseCheckoutModuleActivity.SetScreenTitle(this, TeeTimeCheckoutFlowResource.TeeTimeConfirmationScreenTitle);
        }

        public override void OnDestroyView()
        {
            viewAdapter.OnKeyActionEvent -= OnKeyActionListener;
            viewAdapter.ShowPolicyEvent -= ShowPolicyListener;
            viewAdapter.ShowDelayedPaymentDetailsEvent -= ShowDelayedPaymentDetailsListener;
            _shareFab.Click -= ShareReservation;
            base.OnDestroyView();
        }

        protected virtual TeeTimeConfirmationViewAdapter MakeViewAdapter() =>
            new TeeTimeConfirmationViewAdapter(Activity, this, this);

        protected virtual void UpdateUi()
        {
            if (CheckoutData == null)
            {
                return;
            }

            ConfirmationScreenUtil.SetData(
                viewAdapter,
                CheckoutData.Facility,
                CheckoutData.DisplayRateTags,
                CheckoutData.TeeTimeResult,
                ShowVip,
                CheckoutData.ProductResult);

            viewAdapter.ProductDetail = CheckoutData.ProductResult;
            // Null when there is no failed reservation or it has no errors; otherwise only the
            // filtered messages are shown.
            viewAdapter.TeeTimeReservationError = CheckoutData.TeeTimeFailResult?.Errors
                ?.GetFilteredMessages();
            viewAdapter.NotifyDataSetChanged();

            // Sharing is offered only once a confirmation exists.
            if (CheckoutData.Confirmation == null)
            {
                _shareFab.Hide();
            }
            else
            {
                _shareFab.Show();
            }

            // Runs after the list is filled, so the contained fragments are created from the same
            // TeeTimeResult.
            SetInviteToPlayView();
            SetAdView();
        }

        protected virtual void ShowPolicyListener(object sender, PolicyItemEventArgs args)
        {
            var policy = args.PolicyItem;
            // The policy title depends on its key, the golf range and whether the invoice is a hot
            // deal. A missing invoice counts as not a hot deal.
            ShowHtml(
                PolicyItemUtil.GetTitle(policy.Key, CheckoutData.GolfRange, CheckoutData?.TeeTimeInvoice?.IsHotDeal ?? false),
                policy.Details);
        }

        protected virtual void ShowHtml(string title, string body) =>
            CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, title, body);

        protected virtual void ShareReservation(object sender, System.EventArgs args)
        {
            ShareUtil.ShareTeeTime(Activity, CheckoutData.TeeTimeResult, CheckoutData.Facility.FacilityName);
        }

        protected virtual void ShowDelayedPaymentDetailsListener(object sender, System.EventArgs args)
        {
            // Runs inline on the main thread or is posted to it otherwise, since a dialog must be
            // shown from the UI thread.
            RunOnUiThread(() =>
            {
                ShowAcknowledgeDialog(
                    TeeTimeCheckoutFlowResource.DelayedPaymentDetails,
                    TeeTimeCheckoutFlowResource.DelayedPayment);
            });
        }

        protected virtual void OnKeyActionListener(object sender, StringEventArgs args)
        {
            // Keys that match none of the four actions are ignored.
            var actionKey = args.Value;
            if(actionKey == CheckoutActionKey.OpenMasterPassSite)
            {
                OpenMasterPass();
            }
            else if(actionKey == CheckoutActionKey.PurchaseVip)
            {
                OpenVipPurchase();
            }
            else if(actionKey == CheckoutActionKey.TeeTimeConfirmationPrimaryAction)
            {
                OnPrimaryAction();
            }
            else if(actionKey == CheckoutActionKey.TeeTimePolicyAgreement)
            {
                ShowTeeTimePolicyAgreement();
            }
        }

        /// <summary>
        /// The tee-time policy row's action; a screen that shows the policy overrides it.
        /// </summary>
        protected virtual void ShowTeeTimePolicyAgreement()
        {
        }

        protected virtual void OpenMasterPass()
        {
            var url = CheckoutModuleConfig.MasterPassAdUrl;
            // A failure to open the link goes to OnException, which only logs it.
            OpenUrlUtil.OpenUrl(this, url, exception => OnException(exception));
        }

        protected virtual void OpenVipPurchase()
        {
            ShowAcknowledgeDialog("Open VIP purchase");
        }
        
        protected virtual void OnPrimaryAction() => EndCheckoutFlow();
        
        protected virtual void EndCheckoutFlow()
        {
            // Does nothing when the activity is not a flow coordinator. Otherwise the purchase
            // flags come from the arguments written by GetConfirmationArguments.
            if(Activity is ICheckoutFlowCoordinator checkoutFlowCoordinator)
            {
                var purchases = Arguments.GetParcelable(PURCHASES_KEY) as CheckoutPurchasesParcelable;
                (Activity as ICheckoutFlowCoordinator).EndCheckoutFlow(purchases.IsTeeTimePurchased,
                    purchases.IsVipPurchased);
            }
        }

        protected virtual void OnException(Exception e)
        {
            Console.WriteLine($"Exception {e}");
        }

        public virtual bool OnBack()
        {
            // Returning true makes the activity's OnBackPressed return before its own handling;
            // the flow is ended here instead.
            EndCheckoutFlow();
            return true;
        }
    }
}
