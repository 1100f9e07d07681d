/*
 * Fragment base for a payment manager screen that acts as the payment manager's presenter for
 * account and gift-card results, and as controller for the card actions in its list. On start it
 * registers itself with the payment manager, which it undoes on stop. In a tee-time checkout it
 * pops itself after a MasterPass login; otherwise it requests an account refresh until one has
 * completed. Then it redraws. Key actions from the view adapter either open child fragments or set
 * the checkout payment type and pop back. User requests go out through the public events, and
 * results come back through the On…Result and On…Exception callbacks, which redraw on the UI
 * thread.
 */
using System;

using Android.OS;
using Android.Views;

using AndroidX.Fragment.App;

using Cylera.Mobile.Services.Common.EventArguments;

using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.EventArguments;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Droid.Views;

namespace CyleRa.Checkout.Droid {
    public abstract class BasePaymentManagerFragment : BaseCheckoutModuleFragment, IAccountPaymentPresenter, IGiftCardPaymentPresenter, IAccountPaymentController {
        #region Save Instance Test keys
        /// <summary>
        /// Bundle keys for the two flags below. OnSaveInstanceState and OnCreate must use the same
        /// keys for the flags to survive recreation.
        /// </summary>
        protected static string IsMasterPassLoginShownKey = "IsMasterPassLoginShownKey";
        protected static string IsAccountUpdatedKey = "IsAccountUpdatedKey";
        #endregion
        #region Fields
        protected PaymentManagerViewAdapter viewAdapter;
        #endregion
        #region Method Handlers
        /// <summary>
        /// These events are raised with a null sender. GetWallet is raised only through
        /// TriggerGetWallet.
        /// </summary>
        public event EventHandler GetWallet;
        public event EventHandler QueryUpdateAccount;
        public event EventHandler<CreditCardPaymentOptionEventArgs> SaveCreditCard;
        public event EventHandler<CreditCardPaymentOptionEventArgs> RemovePaymentOption;
        public event EventHandler<CreditCardPaymentOptionEventArgs> SetPrimaryCreditCard;

        #endregion
        #region Properties
        /// <summary>
        /// Set when the MasterPass login fragment is pushed. InnerOnStart reads it to recognise a
        /// return from that login.
        /// </summary>
        protected bool IsMasterPassLoginShown { get; set; }
        /// <summary>
        /// Set by OnQueryAccountUpdated. It stops InnerOnStart from raising QueryUpdateAccount
        /// again for this fragment state.
        /// </summary>
        protected bool IsAccountUpdated { get; set; }
        #endregion
        #region TO BE IMPLEMENTED
        protected abstract View CreateRootView(PaymentManagerViewAdapter adapter, LayoutInflater inflater, ViewGroup container);

        protected abstract IPaymentManager GetPaymentManager();

        protected abstract IAccountManager GetAccountManager();

        protected abstract void RefreshViewAdapterSafely();

        protected abstract int GetFragmentContainerId();

        protected abstract Fragment NewGiftCardManagerFragment();

        protected abstract Fragment NewAccountCreditDetailFragment();

        protected abstract Fragment GetAccoutBalanceFragment(string currencySelected);

        protected abstract void UpdateAdUi(bool show);

        protected abstract void OpenAddEditCreditCard(CreditCardPaymentOption creditCard = null);
        #endregion
        #region Lifecycle Methods
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);

            // On a fresh creation there is no bundle, and both flags stay false.
            if (savedInstanceState != null) {
                IsMasterPassLoginShown = savedInstanceState.GetBoolean(IsMasterPassLoginShownKey);
                IsAccountUpdated = savedInstanceState.GetBoolean(IsAccountUpdatedKey);
            }

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // OnCreateView can run again for the same instance, for example on return from the
            // back stack. The old adapter is unsubscribed so it cannot keep calling
            // OnKeyActionEvent next to the new one.
            if (viewAdapter != null) {
                viewAdapter.OnKeyActionEvent -= OnKeyActionEvent;
            }
            viewAdapter = MakeViewAdapter();
            viewAdapter.OnKeyActionEvent += OnKeyActionEvent;
            return CreateRootView(viewAdapter, inflater, container);
        }

        public override void OnStart() {
            base.OnStart();
            InnerOnStart();
        }

        public override void OnResume() {
            base.OnResume();
            InnerOnResume();
        }

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean(IsMasterPassLoginShownKey, IsMasterPassLoginShown);
            outState.PutBoolean(IsAccountUpdatedKey, IsAccountUpdated);
        }

        public override void OnStop() {
            InnerOnStop();
            base.OnStop();
        }

        public override void OnDestroyView() {
            InnerOnDestroyView();
            base.OnDestroyView();
        }
        #endregion
        #region InnerMethods
        protected virtual Fragment NewMasterPassLoginFragment() {
            return null;
        }

        protected virtual TeeTimeCheckoutData GetCheckoutData() {
            return null;
        }

        /// <summary>
        /// Checkout mode is inferred only from GetCheckoutData returning non-null. The base returns
        /// null, so by default the screen behaves as the standalone manager.
        /// </summary>
        protected virtual bool IsTeeTimeCheckout => GetCheckoutData() != null;

        protected virtual bool IsVipPayment => false;

        protected virtual void InnerOnStart() {
            GetPaymentManager().SetAccountPaymentPresenter(this);
            GetPaymentManager().GiftCardPaymentPresenter = this;

            // On return from a MasterPass login that left MasterPass selected, the screen pops
            // itself and returns early. It skips the redraw and leaves IsMasterPassLoginShown set.
            if (IsTeeTimeCheckout) {
                //Go back on master pass checkout
                if (IsMasterPassLoginShown && GetCheckoutData().Payment.IsMasterPassSelected) {
                    FragmentManager.PopBackStack();
                    return;
                }
            } else {
                // Outside checkout, the account refresh is requested on every start until
                // OnQueryAccountUpdated sets IsAccountUpdated.
                if (!IsAccountUpdated) {
                    QueryUpdateAccount?.Invoke(null, null);
                }
            }

            // Cleared so that a later start with no new login is not mistaken for a return from
            // the login.
            IsMasterPassLoginShown = false;
            OnUiThreadUpdateAllUi();
        }


        protected virtual void InnerOnResume() {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.PaymentManagerScreenTitle);
        }


        protected virtual void InnerOnStop() {
            GetPaymentManager().UnsetPaymentPresenter(this);
            GetPaymentManager().GiftCardPaymentPresenter = null;
        }


        protected virtual void InnerOnDestroyView() {
            // Pairs with the subscription in OnCreateView; the next OnCreateView builds a fresh
            // adapter.
            viewAdapter.OnKeyActionEvent -= OnKeyActionEvent;
        }


        protected virtual PaymentManagerViewAdapter MakeViewAdapter() => new PaymentManagerViewAdapter(this, Activity);

        #endregion 
        #region Update Methods
        /// <summary>
        /// Copies the checkout data, the payment manager state and the VIP flag into the adapter.
        /// </summary>
        protected virtual void UpdateViewAdapterProperties() =>
            PaymentManagerScreenUtil.SetProperties(viewAdapter, GetCheckoutData(), GetPaymentManager(), IsVipPayment);

        /// <summary>
        /// MUST run on UI Thread
        /// </summary>
        protected virtual void OnUiThreadReloadRecyclerView() {
            // Properties are set before the refresh so the list is drawn from current state.
            UpdateViewAdapterProperties();
            RefreshViewAdapterSafely();
        }

        protected virtual bool IsLoading() => IsPaymentManagerLoading;

        /// <summary>
        /// MUST run on UI Thread
        /// </summary>
        protected virtual void OnUiThreadUpdateLoadingUi() {
        }

        protected virtual void ShowErrorDialog(string message) => ShowErrorAcknowledgeDialog(message, 0);
        #endregion   
        #region Properties
        protected virtual bool IsPaymentManagerLoading => GetPaymentManager().IsLoading();
        #endregion
        #region On Actions
        /// <summary>
        /// Key action handler
        /// </summary>
        protected virtual void OnKeyActionEvent(object sender, StringEventArgs args) {
            // The action string is compared with the CheckoutActionKey constants, and the first
            // match wins; unmatched actions are ignored. The history action uses Contains because
            // the key carries a currency suffix. The whitespace check matters because Contains
            // with an empty key would match every action.
            string action = args.Value;

            if (action == CheckoutActionKey.AddCreditCard) {
                OnAddCreditCard();

            } else if (action == CheckoutActionKey.MasterPassLogin) {
                OnMasterPassLogin();

            } else if (action == CheckoutActionKey.ViewAccountCredit) {
                OnSelectAccountCredit();

            } else if (action == CheckoutActionKey.AddGiftCard) {
                OnAddGiftCard();

            } else if (action == CheckoutActionKey.PayPalLogin) {
                OnPayPalLogin();

            } else if (!string.IsNullOrWhiteSpace(CheckoutActionKey.AccountBalanceViewTransactionHistory) && action.Contains(CheckoutActionKey.AccountBalanceViewTransactionHistory)) {
                // Called when Account Balance Available View Transaction History Button Clicked
                OnViewTransactionHistoryClicked(action);
            }
        }

        protected virtual void OnViewTransactionHistoryClicked(string key) {
            if (!string.IsNullOrWhiteSpace(CheckoutActionKey.AccountBalanceViewTransactionHistory)) {
                // Every occurrence of the key is removed, and the rest is taken as the currency: a
                // key of "History" and an action of "HistoryEUR" give "EUR". When the subclass
                // returns no fragment, nothing is shown.
                string currencySelected = key.Replace(CheckoutActionKey.AccountBalanceViewTransactionHistory, string.Empty);
                Fragment accountBalanceFragment = GetAccoutBalanceFragment(currencySelected);

                if (accountBalanceFragment != null) {
                    ShowFragment(accountBalanceFragment);
                }
            }
        }

        protected virtual void OnPayPalLogin() {
            // Ignored while the payment manager is loading. It acts only in checkout with PayPal
            // enabled, and does nothing in the standalone manager.
            if (IsPaymentManagerLoading) return;

            PaymentData payData = GetCheckoutData()?.Payment;
            if (payData != null && payData.IsPayPalEnabled) {
                payData.PaymentType = CheckoutPaymentType.PayPal;
                FragmentManager.PopBackStack();
            }
        }

        protected virtual void OnAddCreditCard() {
            if (IsPaymentManagerLoading) return;
            OpenAddEditCreditCard();
        }

        protected virtual void OnMasterPassLogin() {
            PaymentData payData = GetCheckoutData()?.Payment;
            // When MasterPass credentials already exist, MasterPass is chosen and the screen pops.
            // Otherwise the login fragment is shown.
            if (payData != null && payData.MasterPassPaymentCredentials != null) {
                payData.PaymentType = CheckoutPaymentType.MasterPass;
                FragmentManager.PopBackStack();
            } else
                ShowMasterPassLogin();
        }

        protected virtual void ShowMasterPassLogin() {
            Fragment fragment = NewMasterPassLoginFragment();
            // The base NewMasterPassLoginFragment returns null, so without an override the action
            // does nothing and the flag stays unset.
            if (fragment == null) {
                return;
            }

            IsMasterPassLoginShown = true;
            ShowFragment(fragment);
        }

        protected virtual void ShowFragment(Fragment fragment) {
            // Sends every child screen to the container id the subclass supplies.
            ShowFragment(GetFragmentContainerId(), fragment);
        }


        protected virtual void OnSelectAccountCredit() {
            ShowFragment(NewAccountCreditDetailFragment());
        }

        protected virtual void OnAddGiftCard() {
            ShowFragment(NewGiftCardManagerFragment());
        }

        protected void TriggerGetWallet() => GetWallet?.Invoke(null, null);
        #endregion
        #region IAccountPaymentPresenter
        /// <summary>
        /// The base OnUiThreadUpdateLoadingUi is empty, so this posts nothing visible unless a
        /// subclass overrides it.
        /// </summary>
        public void UpdateLoadingUi() => RunOnUiThread(OnUiThreadUpdateLoadingUi);

        /// <summary>
        /// Both interfaces declare UpdateUi. The account update reloads only the list, while the
        /// gift-card update does the full redraw.
        /// </summary>
        void IAccountPaymentPresenter.UpdateUi() => UpdateAccountPaymentUi();

        public virtual void OnQueryAccountUpdated() {
            // The flag is recorded before the redraw is posted, so a later restart does not
            // request the refresh again.
            IsAccountUpdated = true;
            RunOnUiThread(OnUiThreadUpdateAllUi);
        }

        /// <summary>
        /// The saved card object is not checked. The save counts as success, and in checkout or VIP
        /// mode the screen closes.
        /// </summary>
        public virtual void OnSaveCreditCardResult(CreditCardPaymentOption result) => CloseScreenOnSuccessInCheckout(true);

        public void OnSaveCreditCardException(Exception exception) => OnCreditCardException(exception);

        public virtual void OnRemovePaymentOptionResult(bool result) {
            if (result) {
                // The null-conditional skips the whole chain outside checkout. After a removal
                // succeeds, the default is picked again from the registered wallet alone, with no
                // guest wallet.
                GetCheckoutData()?.Payment.SetDefaultPaymentOption(GetPaymentManager().Wallet, null, false);
            }
            UpdateAccountPaymentUi();
        }

        public void OnRemovePaymentOptionException(Exception exception) => OnCreditCardException(exception);

        public virtual void OnSetPrimaryCreditCardResult(bool result) => CloseScreenOnSuccessInCheckout(result);

        public void OnSetPrimaryCreditCardException(Exception exception) => OnCreditCardException(exception);

        protected void CloseScreenOnSuccessInCheckout(bool isSuccess) {
            // In checkout or VIP mode a success picks the default from both wallets and pops the
            // screen. With no checkout data, only the pop happens. A failure, or the standalone
            // manager, just reloads the list.
            if ((IsTeeTimeCheckout || IsVipPayment) && isSuccess) {
                IPaymentManager paymentManager = GetPaymentManager();
                GetCheckoutData()?.Payment.SetDefaultPaymentOption(paymentManager.Wallet, paymentManager.GuestWallet, true);
                CloseScreen();
            } else
                UpdateAccountPaymentUi();
        }

        protected void CloseScreen() => FragmentManager.PopBackStack();

        /// <summary>
        /// MUST run on UI Thread
        /// </summary>
        protected virtual void OnUiThreadUpdateAllUi() {
            OnUiThreadReloadRecyclerView();
            OnUiThreadUpdateLoadingUi();
            // Ad visibility is taken from the module config on every full redraw.
            UpdateAdUi(CheckoutModuleConfig.ShowPaymentManagerAd);
        }


        protected virtual void UpdateAccountPaymentUi() => RunOnUiThread(OnUiThreadReloadRecyclerView);

        protected virtual void OnCreditCardException(Exception e) {
            UpdateAccountPaymentUi();
            // The exception is not inspected; the same credit-card error message is shown for any
            // failure.
            ShowErrorDialog(PaymentManagerResource.ErrorCreditCardPayment);
        }
        #endregion
        #region IGiftCardPaymentPresenter
        public event EventHandler<GiftCardEventArgs> AddGiftCard;

        void IGiftCardPaymentPresenter.UpdateUi() => UpdateGiftCardUi();

        public virtual void OnAddGiftCardResult(GiftCard giftCard) {
            // The dialog and the redraw both run in one UI-thread callback, because the result may
            // arrive off that thread.
            RunOnUiThread(() => {
                var message = PaymentManagerResource.GiftCardAddedMessage(giftCard);
                ShowAcknowledgeDialog(message);
                UpdateGiftCardUi();
            });
        }

        public void OnAddGiftCardException(Exception exception) => OnGiftCardException(exception);

        protected virtual void OnGiftCardException(Exception e) {
            UpdateGiftCardUi();
            ShowErrorDialog(PaymentManagerResource.ErrorGiftCard);
        }

        protected virtual void UpdateGiftCardUi() =>
            RunOnUiThread(OnUiThreadUpdateAllUi);
        #endregion
        #region IAccountPaymentController
        public virtual void OnSetPrimaryCreditCard(CreditCardPaymentOption creditCard) {
            // An expired card is rejected with a message worded for selection in checkout or VIP
            // mode, and for making it the default in the standalone manager. Otherwise the
            // checkout selection changes locally before SetPrimaryCreditCard is raised. The
            // outcome returns through OnSetPrimaryCreditCardResult.
            if (creditCard.IsExpired()) {
                var message = (IsTeeTimeCheckout || IsVipPayment) ? PaymentManagerResource.ErrorExpiredCardCannotBeSelected : PaymentManagerResource.ErrorExpiredCardCannotBeDefault;
                ShowAcknowledgeDialog(message);
            } else {
                GetCheckoutData()?.Payment.SelectCreditCardPaymentOption(creditCard.WalletOptionId);
                SetPrimaryCreditCard?.Invoke(null, new CreditCardPaymentOptionEventArgs(creditCard));
            }
        }

        public virtual void OnSelectCreditCard(CreditCardPaymentOption creditCard) {
            // Selection only logs; the checkout payment state is unchanged.
            Console.WriteLine($"Credit card selected {creditCard.WalletOptionId}");
        }

        public virtual void OnEditCreditCard(CreditCardPaymentOption creditCard) {
            // Posted to the UI thread, because the adapter's callback thread is not guaranteed
            // here.
            RunOnUiThread(() => OpenAddEditCreditCard(creditCard));
        }

        public virtual void OnDeleteCreditCard(CreditCardPaymentOption creditCard) {
            // The option leaves the checkout data before the removal request is raised.
            // OnRemovePaymentOptionResult then picks a new default on success.
            GetCheckoutData()?.Payment.DeleteWalletOption(creditCard.WalletOptionId);
            RemovePaymentOption?.Invoke(null, new CreditCardPaymentOptionEventArgs(creditCard));
        }

        public virtual bool IsPaymentOptionSelected(CreditCardPaymentOption creditCard) {
            // Compares the card against the wallet and the checkout data through the shared UI
            // util, the same source the list uses.
            return PaymentManagerUiUtil.IsCreditCardSelected(creditCard, GetPaymentManager().Wallet, GetCheckoutData());
        }

        public abstract void OnSelectAccountCreditInfo(string title, string description);
        public abstract void OnSelectGiftCardInfo(string title, string description);

        public bool IsMasterPassSelected() => PaymentManagerUiUtil.IsMasterPassSelected(GetCheckoutData(), IsVipPayment);

        public bool IsPayPalSelected() => PaymentManagerUiUtil.IsPayPalSelected(GetCheckoutData(), IsVipPayment);
        #endregion
    }
}
