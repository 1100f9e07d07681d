/*
 * An abstract tee-time detail screen that acts as the presenter for a TeeTimeDetailManager:
 * changes to the golfer-count segmented group or the split-payment switch raise QueryInvoice, and
 * the manager calls back through OnQueryInvoiceResult, OnException, UpdateLoadingUi,
 * UpdateActionUi and the other presenter methods. Setup must happen in lifecycle order: OnAttach
 * builds the listener delegates, OnCreateView creates the view adapter and subscribes them,
 * OnStart registers the fragment with the manager, and OnStop and OnDestroyView undo those two
 * steps. Callbacks from the manager are moved onto the UI thread with RunOnUiThread before they
 * touch views. The player count always comes from the checked radio button, corrected by
 * CheckoutData, with InitialPlayerCount used when nothing is checked.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid.Model;
using CyleRa.Checkout.Droid.TeeTimeDetailView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.Views;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Droid.SplitPaymentView;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid
{
    /// <summary>
    /// Subclasses supply the root view, the continue action, the manager, the alternate-offer
    /// dialog and the next checkout fragment, while this base class keeps the event wiring and the
    /// state of the player options.
    /// </summary>
    public abstract class BaseTeeTimeDetailFragment : BaseCheckoutFlowFragment,
                                                     ITeeTimeDetailPresenter,
                                                     IInvoiceGolferCountProvider,
                                                     IOfferActionListener,
                                                     IAccountPresenter
    {
        /// <summary>
        /// The listener delegates are created once and kept in fields so that the very same
        /// instances can be removed later; subscribing a new lambda each time would make the -=
        /// calls remove nothing.
        /// </summary>
        protected EventHandler OnGolferCountChangeListener;
        protected EventHandler OnSplitPaymentChangeListener;
        protected EventHandler OnSplitPaymentOverlayListener;
        protected EventHandler OnContinueToCheckoutListener;
        /// <summary>
        /// Holds the views returned by DisablePlayerOptionViews; OnUiThreadUpdateActionUi later
        /// sets their Enabled flag from IsUserActionAllowed.
        /// </summary>
        protected ISet<View> mValidPlayerOptions;
        protected TeeTimeDetailViewAdapter viewAdapter;

        /// <summary>
        /// Copies the current rate id, guest contact details and player count into the parceled
        /// checkout data, writes it into this fragment's Arguments bundle and passes that bundle on
        /// to the next fragment.
        /// </summary>
        protected override void ShowCheckoutFlowFragment(AndroidX.Fragment.App.Fragment fragment)
        {
            // Update Tee Time data as we query the Tee Time while switching the Player Count
            TeeTimeCheckoutDataParcelable arguments = ParceledCheckoutData;
            // The rate id is taken from the invoice currently shown, which can change after a
            // golfer-count switch triggers a new query.
            arguments.TeeTimeRateId = CheckoutData.GetDisplayInvoice().TeeTimeRateID;
            arguments.GuestEmailAddress = CheckoutData.GuestEmailAddress;
            arguments.GuestPhoneNumber = CheckoutData.GuestPhoneNumber;

            var adapter = viewAdapter;
            // Without an adapter or a segmented group the parcel keeps the player count it already
            // had.
            if (adapter?.GolferCountSegmentGroup != null)
            {
                arguments.PlayerCount = GetPlayerCount();
            }
            BaseTeeTimeCheckoutFlowActivity.PutCheckoutData(Arguments, arguments);
            base.ShowCheckoutFlowFragment(fragment, Arguments);
        }

        /// <summary>
        /// Every property below reads through the manager, so each one reflects the manager's
        /// latest data rather than a value cached in this fragment.
        /// </summary>
        protected override TeeTimeCheckoutData CheckoutData => GetTeeTimeDetailManager().CheckoutData;

        protected int InitialPlayerCount => CheckoutData.InitialPlayerCount;
        protected int InitialPlayerCountLimit => CheckoutData.InitialGroupSizeLimit;

        protected TeeTimeInvoice Invoice => CheckoutData.GetDisplayInvoice();

        /// <summary>
        /// Virtual so subclasses can supply the group from elsewhere; the default reads the
        /// adapter, which is null until OnCreateView has run.
        /// </summary>
        protected virtual SegmentedGroup GetGolferCountSegmentGroup() => this.viewAdapter.GolferCountSegmentGroup;

        protected virtual SwitchCompat GetSplitPaymentSwitch() => this.viewAdapter.SplitPaymentSwitch;

        protected abstract View CreateRootView(TeeTimeDetailViewAdapter adapter,
                                               LayoutInflater inflater,
                                               ViewGroup container);

        protected abstract View GetContinueToCheckoutAction();

        protected abstract TeeTimeDetailManager GetTeeTimeDetailManager();

        /// <summary>
        /// The default adapter; subclasses may override this to return a different
        /// TeeTimeDetailViewAdapter.
        /// </summary>
        protected virtual TeeTimeDetailViewAdapter MakeViewAdapter() =>
            new TeeTimeDetailViewAdapterAnimate(this, Activity);

        protected abstract DialogFragment GetAlternateOfferDialog();
        protected abstract AndroidX.Fragment.App.Fragment NewTeeTimeCheckoutFragment();
        protected abstract void RefreshViewAdapterSafely();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Required for OnCreateOptionsMenu to be called, which inflates the menu holding the
            // share action.
            HasOptionsMenu = true;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The delegates must exist before OnCreateView subscribes them; if they were built
            // later, the += calls would add null and no events would reach this fragment.
            SetEventListeners();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // When the view is recreated, for example on return from the back stack, the old
            // adapter is detached first so it cannot keep calling these handlers.
            if (viewAdapter != null)
            {
                viewAdapter.OnGolferCountChangeEvent -= OnGolferCountChangeListener;
                viewAdapter.OnSplitPaymentChangeEvent -= OnSplitPaymentChangeListener;
                viewAdapter.OnSplitPaymentOverlayEvent -= OnSplitPaymentOverlayListener;
            }
            viewAdapter = MakeViewAdapter();
            viewAdapter.OnGolferCountChangeEvent += OnGolferCountChangeListener;
            viewAdapter.OnSplitPaymentChangeEvent += OnSplitPaymentChangeListener;
            viewAdapter.OnSplitPaymentOverlayEvent += OnSplitPaymentOverlayListener;

            View root = CreateRootView(viewAdapter, inflater, container);
            GetContinueToCheckoutAction().Click += OnContinueToCheckoutListener;

            return root;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Registered in OnStart and cleared in OnStop, so the manager calls back only while
            // the fragment is started.
            GetTeeTimeDetailManager().DetailPresenter = this;
            GetTeeTimeDetailManager().AccountPresenter = this;
        }

        public override void OnResume()
        {
            base.OnResume();
            BaseCheckoutModuleActivity.SetScreenTitle(this, TeeTimeCheckoutFlowResource.TeeTimeDetailScreenTitle);
            // With no invoice yet, checkout starts from the initial counts and queries one;
            // otherwise the player options are rebuilt from the current selection and the group
            // size limit.
            if (Invoice == null)
            {
                OnCheckoutStart();
            }
            else
            {
                int playerCount = GetPlayerCount();
                UpdateValidPlayerOptionUi(playerCount, CheckoutData.GroupSizeLimit);
            }
            OnUiThreadUpdateUi();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.tee_time_detail, menu);
        }

        public override void OnStop()
        {
            // Cleared before base.OnStop so no manager callback arrives while the fragment is
            // stopping.
            GetTeeTimeDetailManager().DetailPresenter = null;
            GetTeeTimeDetailManager().AccountPresenter = null;
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            // Mirrors the subscriptions made in OnCreateView, using the same delegate instances.
            viewAdapter.OnGolferCountChangeEvent -= OnGolferCountChangeListener;
            viewAdapter.OnSplitPaymentChangeEvent -= OnSplitPaymentChangeListener;
            viewAdapter.OnSplitPaymentOverlayEvent -= OnSplitPaymentOverlayListener;
            GetContinueToCheckoutAction().Click -= OnContinueToCheckoutListener;
            base.OnDestroyView();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_share)
            {
                ShareTeeTime();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected virtual void OnCheckoutStart()
        {
            // Before any invoice exists, the options are limited by the initial count and the
            // initial group size limit.
            UpdateValidPlayerOptionUi(InitialPlayerCount, InitialPlayerCountLimit);

            // Skips the query if the manager already has one running, so an OnResume during
            // loading does not start a second one.
            if (!GetTeeTimeDetailManager().IsQueryingInvoice)
            {
                TriggerQueryInvoice();
            }
        }

        protected virtual void SetEventListeners()
        {
            OnGolferCountChangeListener = (sender, e) =>
            {
                // The raw selection, not the corrected one, is written to CheckoutData; the query
                // args then use GetPlayerCount, which applies CorrectPlayerCount.
                int playerCount = GetGolferCountSegmentGroupSelection();
                CheckoutData.SetGroupSize(playerCount);
                TriggerQueryInvoice();
            };

            OnSplitPaymentChangeListener = (sender, e) =>
            {
                SwitchCompat splitPaymentSwitch = sender as SwitchCompat;

                // If split payment is not allowed, the switch is set back to off and the user is
                // told, so no query is sent for a state the checkout cannot use.
                if (!CheckoutData.IsSplitPaymentEnabled)
                {
                    splitPaymentSwitch.Checked = false;
                    PresentSplitPaymentNotEnabled();
                }
                else
                {
                    GetTeeTimeDetailManager().PresentSplitPaymentOverlayIfNeeded(30);
                    TriggerQueryInvoice();
                }
            };

            OnSplitPaymentOverlayListener = (sender, e) =>
            {
                PresentSplitPaymentOverlay();
            };

            OnContinueToCheckoutListener = (sender, e) =>
            {
                // The public event is read at click time, so subscribers added after the view was
                // created still receive the click.
                OnContinueToCheckout?.Invoke(sender, e);
            };
        }

        protected virtual void UpdateValidPlayerOptionUi(int playerCount, int playerCountLimit)
        {
            // The segment limit is applied first, and the player-rule check may then disable more
            // options.
            SegmentedGroup groupSegment = GetGolferCountSegmentGroup();
            if (groupSegment != null)
            {
                PlayerCountLimitUtil.SetPlayerCountLimit(groupSegment, playerCountLimit);
            }

            // Ensure the options are valid on the player rule
            if (CheckoutData.IsPlayerRuleApplicable)
            {
                // The rule is derived from the count, narrowed by CheckoutData to the allowed
                // rule, and the views it leaves valid are stored for later enable or disable
                // passes.
                var playerRule = PlayerRuleUtil.FromCount(playerCount);
                var allowedPlayerRule = CheckoutData.GetAllowedPlayerRule(playerRule);
                mValidPlayerOptions = TeeTimeCheckoutUtil.DisablePlayerOptionViews(allowedPlayerRule,
                                                                                   playerRule,
                                                                                   GetGolferCountSegmentGroup());
            }
        }

        protected void TriggerQueryInvoice()
        {
            // The sender is null; the args carry the corrected player count and the switch state
            // at the moment of the call.
            QueryInvoice?.Invoke(null, new TeeTimeDetailInvoiceEventArgs(GetPlayerCount(), GetIsSplitPaymentOn()));
        }

        protected bool TriggerOnAuthenticateSelect(AuthenticateSelection selection)
        {
            // Returns false when nobody subscribed, so callers can tell whether the selection was
            // handled.
            var isTriggered = false;
            if (OnAuthenticateSelect != null)
            {
                OnAuthenticateSelect.Invoke(null, new AuthenticateSelectionEventArgs(selection));
                isTriggered = true;
            }

            return isTriggered;
        }
        protected abstract void UpdateAlternateTeeTimeUi();

        /// <summary>
        /// Refreshes in a set order: title, alternate tee time, adapter data and refresh, then the
        /// loading and action states, and finally the tint of the continue button.
        /// </summary>
        protected virtual void OnUiThreadUpdateUi()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, GetTeeTimeDetailManager().ScreenTitle);
            UpdateAlternateTeeTimeUi();
            DetailScreenUtil.SetData(viewAdapter, CheckoutData);
            RefreshViewAdapterSafely();
            UpdateLoadingUi();
            UpdateActionUi();

            View confirmAction = GetContinueToCheckoutAction();
            // Hot deals tint the continue button orange, and every other tee time uses the accent
            // color.
            if (viewAdapter.IsHotDeal)
            {
                confirmAction.Background.Current.SetTint(ContextCompat.GetColor(Context,
                                                                               Resource.Color.hot_deals_orange));
            }
            else
            {
                confirmAction.Background.Current.SetTint(ContextCompat.GetColor(Context, Resource.Color.accent));
            }
        }

        protected virtual void ShareTeeTime()
        {
            // Sharing uses CheckoutData.TeeTimeInvoice, not the display invoice; when it is null
            // nothing is shared, and a missing facility name becomes an empty string.
            TeeTimeInvoice invoice = CheckoutData.TeeTimeInvoice;
            if (invoice != null)
            {
                ShareUtil.ShareTeeTime(Activity, invoice, CheckoutData.Facility?.FacilityName ?? "");
            }
        }

        public void OnOfferAction(bool isAccept)
        {
            // The offer result is reported together with the corrected player count, so the
            // listener knows which group size the choice applies to.
            var eventArgs = new AlternateOfferActionEventArgs(isAccept, GetPlayerCount());
            OnAlternateTeeTimeOfferAction?.Invoke(null, eventArgs);
        }

        public event EventHandler<TeeTimeDetailInvoiceEventArgs> QueryInvoice;
        public event EventHandler<AlternateOfferActionEventArgs> OnAlternateTeeTimeOfferAction;
        public event EventHandler OnContinueToCheckout;

        public void ContinueToCheckout()
        {
            // Called by the manager when checkout can proceed; the fragment switch is moved onto
            // the UI thread.
            RunOnUiThread(() => ShowCheckoutFlowFragment(NewTeeTimeCheckoutFragment()));
        }

        public void UpdateLoadingUi()
        {
            // IsLoading is read inside the lambda, so the value is the one current when the UI
            // thread runs it.
            RunOnUiThread(() => OnUiThreadUpdateLoadingUi(GetTeeTimeDetailManager().IsLoading()));
        }

        public void UpdateActionUi()
        {
            RunOnUiThread(OnUiThreadUpdateActionUi);
        }
        public int GetPlayerCount()
        {
            int playerCount = GetGolferCountSegmentGroupSelection();
            // CheckoutData may change the count through the ref argument, so the value returned
            // can differ from the checked option.
            CheckoutData.CorrectPlayerCount(ref playerCount);
            return playerCount;
        }

        public int GetGolferCountSegmentGroupSelection()
        {
            SegmentedGroup segmentGroup = GetGolferCountSegmentGroup();
            // An Android RadioGroup with nothing checked reports -1, so the initial count is used
            // when there is no group, the id is 0 or nothing is checked.
            int selectedId = segmentGroup?.CheckedRadioButtonId ?? 0;
            return selectedId == 0 || selectedId == View.NoId
                ? InitialPlayerCount
                : TeeTimeCheckoutUtil.GetGolferCountFromOptionId(selectedId);
        }

        public bool GetIsSplitPaymentOn()
        {
            SwitchCompat splitPaymentSwitch = GetSplitPaymentSwitch();
            // A missing switch counts as split payment off.
            return splitPaymentSwitch != null && splitPaymentSwitch.Checked;
        }

        public virtual void OnAlternateTeeTimeException(Exception exception)
        {
            // The exception itself is not shown; the user sees a fixed alternate-offer error
            // message.
            RunOnUiThread(() => ShowErrorAcknowledgeDialog(AlternateTeeTimeOfferResource.ErrorAlternateTeeTimeOffer));
        }

        public virtual void OnException(Exception exception)
        {
            RunOnUiThread(() => OnUiThreadOnException(exception));
        }

        public void OnQueryInvoiceResult(TeeTimeInvoice invoice)
        {
            RunOnUiThread(() =>
            {
                // The invoice argument is replaced by the current display invoice from
                // CheckoutData, so the UI is rebuilt from the manager's data.
                invoice = Invoice;
                OnUiThreadOnQueryInvoiceResult(invoice);
            });
        }

        public virtual bool PresentAlternateTeeTimeOffer(TeeTimeInvoice alternateInvoice)
        {
            RunOnUiThread(() =>
            {
                const string alternateOfferDialogTag = "alternateOfferDialog";
                // The tag lookup keeps a second offer dialog from stacking on one already shown;
                // the method still returns true either way.
                if (FragmentManager.FindFragmentByTag(alternateOfferDialogTag) != null)
                {
                    return;
                }

                DialogFragment alternateDialog = GetAlternateOfferDialog();
                // Setting this fragment as the target lets the dialog reach it after being shown.
                alternateDialog.SetTargetFragment(this, 0);
                alternateDialog.Show(FragmentManager, alternateOfferDialogTag);
            });
            return true;
        }

        public virtual void PresentSplitPaymentNotEnabled()
        {
            RunOnUiThread(() =>
            {
                ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.SplitPaymentNotEnabled,
                                TeeTimeCheckoutFlowResource.SplitPayment);
            });
        }

        public virtual void PresentSplitPaymentOverlay()
        {
            StartActivity(new Intent(Activity, typeof(SplitPaymentOverlayActivity)));
        }

        protected virtual void OnUiThreadOnQueryInvoiceResult(TeeTimeInvoice invoice)
        {
            UpdateValidPlayerOptionUi(invoice.PlayerCount, CheckoutData.GroupSizeLimit);
            OnUiThreadUpdateUi();
        }

        protected virtual void OnUiThreadUpdateLoadingUi(bool isLoading)
        {
            // Only the continue button is affected; the player options are handled in
            // OnUiThreadUpdateActionUi.
            GetContinueToCheckoutAction().Enabled = !isLoading;
        }

        protected virtual void OnUiThreadUpdateActionUi()
        {
            bool isActionAllowed = GetTeeTimeDetailManager().IsUserActionAllowed();

            var ruleInQuery = GetTeeTimeDetailManager().PlayerRuleInQuery;
            // With no rule in query or no invoice, the stored options just follow the
            // action-allowed state; otherwise, when the player rule applies, the options are
            // rebuilt using the rule in query as both the current and the allowed rule.
            if (ruleInQuery == PlayerRule.NotApplicable || Invoice == null)
            {
                // Validated by Player Rule currently in query
                if (mValidPlayerOptions != null)
                {
                    foreach (View disabledView in mValidPlayerOptions)
                    {
                        disabledView.Enabled = isActionAllowed;
                    }
                }
            }
            else if (CheckoutData.IsPlayerRuleApplicable)
            {
                mValidPlayerOptions = TeeTimeCheckoutUtil.
                    DisablePlayerOptionViews(ruleInQuery, ruleInQuery, GetGolferCountSegmentGroup());
            }

            // Avoid click on confirm action while invoice is not present, for example, while the invoice is loading
            // Also disable the action during other operations
            GetContinueToCheckoutAction().Enabled = isActionAllowed && Invoice != null;
        }

        protected virtual void OnUiThreadOnException(Exception exception)
        {
            // The player options are restored from the last good invoice, if any, before the error
            // is shown, so the controls match the data still on screen.
            if (Invoice != null)
            {
                UpdateValidPlayerOptionUi(Invoice.PlayerCount, CheckoutData.GroupSizeLimit);
            }

            ShowErrorDialog(exception);
        }

        public int GetGolferCount() => CheckoutData.PlayerCount;

        /// <summary>
        /// A missing group size is reported as 1.
        /// </summary>
        public int GetGroupSize() => CheckoutData.GroupSize ?? 1;

        public CyleRa.Mobile.Models.DataContracts.GolfRange GetGolfRange() => CheckoutData.GolfRange;

        public int GetMainGolfersCount() => CheckoutData.MainPlayerCount;

        public int GetAlternateGolfersCount() => CheckoutData.TotalAlternatePlayerCount;
        public event EventHandler<AuthenticateSelectionEventArgs> OnAuthenticateSelect;

        public void PresentLogin()
        {
            RunOnUiThread(() => OnUiThreadPresentLogin());
        }

        /// <summary>
        /// Empty hook; a subclass must override it to show a login screen when the manager asks for
        /// one.
        /// </summary>
        protected virtual void OnUiThreadPresentLogin()
        {
        }
    }
}
