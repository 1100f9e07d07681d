/*
 * Keeps the signed-in user's profile in step with authentication events and, from it, decides
 * whether payments go through a guest manager or an email-keyed account manager. Authentication
 * events and explicit queries feed OnAccountChange, which swaps BasePaymentManager; the property
 * setter moves this service's event handlers and listener role onto the new manager. Presenter
 * events are turned into manager calls, and the manager's results come back through the
 * IBasePaymentListener callbacks and wallet or loading events, which are fanned out to whichever
 * presenters are attached. A separate MasterPass path fetches app authentication in the
 * background, guarded against re-entry and reused from a time-limited cache.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.Service.EventArguments;

using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;


namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Acts as its own payment listener: the BasePaymentManager setter hands this instance to each
    /// new manager as PaymentActionListener, so the On* result methods below receive that manager's
    /// outcomes.
    /// </summary>
    public class AccountPaymentService : IDisposable, IAccountManager, IPaymentManager, IBasePaymentListener
    {
        protected readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Supplies the token for both account queries and is cancelled in Dispose, so a query
        /// still in flight when the service is disposed stops before it changes state.
        /// </summary>
        protected readonly SerialCancellationTokenManager queryTokenManager = new SerialCancellationTokenManager();
        protected readonly ICyleRaPaymentService _paymentService;
        protected readonly IVipAccountManager _vipAccountManager;

        /// <summary>
        /// Lifetime of the MasterPass cache, compared strictly: with the default 10, an entry read
        /// 9.5 minutes after caching is reused, while one read 10 minutes after is refetched.
        /// </summary>
        protected int MasterPassDataCacheMinutes { get; set; } = 10;

        private UserProfile _userProfile;
        private VipAccountInformation _vipInformation;
        /// <summary>
        /// DateTime.MinValue makes the elapsed time huge, so the first cache lookup always misses.
        /// </summary>
        private DateTime _lastMasterPassDataCache = default(DateTime);

        public AccountPaymentService(
            IAuthenticationService authenticationService,
            ICyleRaPaymentService paymentService,
            IVipAccountManager vipAccountManager)
        {
            _authenticationService = authenticationService;
            _paymentService = paymentService;
            _vipAccountManager = vipAccountManager;

            // These three handlers are removed in Dispose; each handler added here must also be
            // removed there, or the authentication service keeps this instance alive.
            _authenticationService.AuthenticationSuccess += OnAuthenticateSuccess;
            _authenticationService.AuthenticationError += OnClearAccount;
            _authenticationService.LogOutSuccess += OnClearAccount;

            // Starts in guest mode so BasePaymentManager is non-null from construction, which
            // Wallet, GuestWallet and the IsLoading checks rely on because they dereference it
            // without a null check.
            BasePaymentManager = new GuestPaymentManager(paymentService);
        }

        public void Dispose()
        {
            _authenticationService.AuthenticationSuccess -= OnAuthenticateSuccess;
            _authenticationService.AuthenticationError -= OnClearAccount;
            _authenticationService.LogOutSuccess -= OnClearAccount;

            queryTokenManager.CancelDisposeCts();
        }

        /// <summary>
        /// Receives failures from background account queries that were not caused by cancellation;
        /// the base version discards them, so subclasses override it to report them.
        /// </summary>
        protected virtual void OnNonUiException(Exception e)
        {

        }

        #region IAccountManager

        /// <summary>
        /// Empty string rather than null when signed out.
        /// </summary>
        public virtual string EmailAddress => _userProfile?.EmailAddress ?? string.Empty;

        /// <summary>
        /// Builds a fresh GuestInfo on each read from a local copy of the profile, so a concurrent
        /// sign-out cannot null the field between the check and the copy.
        /// </summary>
        public virtual GuestInfo GuestInfo {
            get {
                var profile = _userProfile;
                return profile == null ? null :
                    new GuestInfo
                    {
                        EmailAddress = profile.EmailAddress,
                        PhoneNumber = profile.PhoneNumber,
                        FirstName = profile.FirstName,
                        LastName = profile.LastName
                    };
            }
        }

        /// <summary>
        /// Empty string when signed out or when the profile has no country.
        /// </summary>
        public virtual string AddressCountryCode => _userProfile?.Address.Country ?? string.Empty;

        /// <summary>
        /// Signed-in state is nothing more than whether a profile is cached, so it changes only
        /// through OnAccountChange.
        /// </summary>
        public virtual bool IsAuthenticated() => _userProfile != null;

        protected virtual async Task QueryAccount(CancellationToken token)
        {
            var profile = await _authenticationService.GetUserProfileAsync();
            // Checked after the await so that a query already superseded or disposed does not
            // overwrite the profile with stale data.
            token.ThrowIfCancellationRequested();

            OnAccountChange(profile);
        }

        public virtual async Task SyncronizeAccountAsync()
        {
            var token = queryTokenManager.GetCancellationToken();

            try
            {
                await QueryAccount(token);
            }
            catch (Exception e)
            {
                // Cancellation, and any error raised after the token was cancelled, is dropped
                // silently; only failures of a still-current query reach OnNonUiException.
                if (!(e is OperationCanceledException) && !token.IsCancellationRequested)
                {
                    OnNonUiException(e);
                }
            }
        }

        public virtual async Task QueryUpdatedAccountAsync()
        {
            var token = queryTokenManager.GetCancellationToken();

            try
            {
                await QueryAccount(token);
                // Cleared before the VIP lookup, so IsVip reports false while the lookup runs,
                // after sign-out, and if the lookup throws.
                _vipInformation = null;

                if (IsAuthenticated())
                {
                    var vipInformationPassFail = await _vipAccountManager.GetVipAccountInformationAsync(_userProfile.EmailAddress, true);
                    _vipInformation = vipInformationPassFail.Data;

                    // The wallet refresh runs against the manager that QueryAccount may just have
                    // replaced, so it targets the account of the newly loaded profile.
                    await BasePaymentManager.QueryWalletAsync(true);
                    token.ThrowIfCancellationRequested();
                }

                // Presenters are refreshed even when signed out, so the UI drops the old wallet
                // and VIP state.
                OnWalletUpdate(null, null);
            }
            catch (Exception e)
            {
                if (!(e is OperationCanceledException) && !token.IsCancellationRequested)
                {
                    OnNonUiException(e);
                }
            }
        }

        public virtual bool IsVip()
        {
            // False when no VIP information is loaded; otherwise the check is made against the
            // current profile's email.
            return _vipInformation?.IsVip(EmailAddress) ?? false;
        }

        protected void OnAccountChange(UserProfile userProfile = null)
        {
            // Clearing an already empty account does nothing, so repeated logout or error events
            // do not keep replacing the guest manager.
            if (userProfile == null && _userProfile == null)
            {
                return;
            }

            // Email of the incoming profile, empty when the profile is null; it picks the manager
            // type below.
            var prevEmail = userProfile?.EmailAddress ?? string.Empty;

            _userProfile = userProfile;

            // A null profile, or one whose email is blank or whitespace only such as "  ", selects
            // a guest manager; any other email gets an account manager bound to that address.
            if (string.IsNullOrWhiteSpace(prevEmail))
            {
                BasePaymentManager = new GuestPaymentManager(_paymentService);
            }
            else
            {
                BasePaymentManager = new AccountPaymentManager(_paymentService, prevEmail);
            }
        }

        protected virtual void OnAuthenticateSuccess(object sender, AuthenticationSuccessEventArgs args)
        {
            OnAccountChange(args.UserProfile);
        }

        /// <summary>
        /// Handles both authentication errors and logouts, so either one drops the profile and
        /// falls back to guest mode.
        /// </summary>
        protected virtual void OnClearAccount(object sender, EventArgs args)
        {
            OnAccountChange(null);
        }

        public virtual Task<object> GetOptStatuses(string facilityName, EventHandler ev, string guestEmailAddress)
        {
            return null;
        }

        public virtual Task<object> SaveOptStatuses(object[] statuses)
        {
            return null;
        }

        public virtual Task<object> GetBeAuthData(bool tryToGetFromCache = false)
        {
            return null;
        }

        /// <summary>
        /// Synchronizes first only when no profile is cached, then returns whatever GetBeAuthData
        /// yields.
        /// </summary>
        public virtual async Task<object> SyncAndGetBeAuthData(bool tryToGetFromCache = false)
        {
            if (!IsAuthenticated())
            {
                await SyncronizeAccountAsync();
            }

            return await GetBeAuthData(tryToGetFromCache);
        }

        #endregion

        #region Payment

        /// <summary>
        /// The setter detaches the old manager (listener cleared, events removed) before attaching
        /// the new one, so events raised by a replaced manager no longer reach this service's
        /// handlers.
        /// </summary>
        protected BasePaymentManager BasePaymentManager {
            get { return _basePaymentManager; }
            set {
                if (_basePaymentManager != null)
                {
                    _basePaymentManager.PaymentActionListener = null;
                    _basePaymentManager.OnLoadingChangeEvent -= OnPaymentLoadingChange;
                    _basePaymentManager.OnWalletUpdateEvent -= OnWalletUpdate;
                }

                _basePaymentManager = value;

                if (_basePaymentManager != null)
                {
                    _basePaymentManager.PaymentActionListener = this;
                    _basePaymentManager.OnLoadingChangeEvent += OnPaymentLoadingChange;
                    _basePaymentManager.OnWalletUpdateEvent += OnWalletUpdate;
                }
            }
        }

        private BasePaymentManager _basePaymentManager;

        private IAccountPaymentPresenter AccountPaymentPresenter;

        private IGiftCardPaymentPresenter _giftCardPaymentPresenter;

        /// <summary>
        /// Loading changes and wallet updates below are both fanned out to every attached listener
        /// and presenter; any of them may be null.
        /// </summary>
        protected virtual void OnPaymentLoadingChange(object sender, EventArgs e)
        {
            PaymentLoadingListener?.UpdatePaymentLoadingUi();
            AccountPaymentPresenter?.UpdateLoadingUi();
            GiftCardPaymentPresenter?.UpdateLoadingUi();
        }

        protected virtual void OnWalletUpdate(object sender, EventArgs e)
        {
            PaymentLoadingListener?.UpdatePaymentLoadingUi();
            AccountPaymentPresenter?.UpdateUi();
            GiftCardPaymentPresenter?.UpdateUi();
        }

        /// <summary>
        /// Combines the account query flag with the manager's own loading flags, so the UI stays
        /// busy across an account refresh even while the manager is idle.
        /// </summary>
        public bool IsLoading() => IsQueryingAccount || BasePaymentManager.IsLoadingAccountPayment || IsLoadingGiftCard();

        public bool IsSavingCreditCard() => BasePaymentManager.IsSavingPaymentOption;

        public bool IsLoadingGiftCard() => BasePaymentManager.IsLoadingGiftCard;

        public Wallet Wallet => BasePaymentManager.Wallet;

        public GuestWallet GuestWallet => BasePaymentManager.GuestWallet;


        public IPaymentLoadingListener PaymentLoadingListener { protected get; set; }

        /// <summary>
        /// Only a guest manager has a wallet to reset; while signed in this does nothing.
        /// </summary>
        public void ClearGuestWallet()
        {
            if (BasePaymentManager is GuestPaymentManager)
            {
                (BasePaymentManager as GuestPaymentManager).ResetWallet();
            }
        }

        public void SetAccountPaymentPresenter(IAccountPaymentPresenter presenter)
        {
            // Detaches the current presenter first, because UnsetPaymentPresenter acts only on the
            // presenter currently attached; passing null therefore just detaches.
            UnsetPaymentPresenter(AccountPaymentPresenter);

            if (presenter != null)
            {
                AccountPaymentPresenter = presenter;
                AccountPaymentPresenter.GetWallet += GetWalletListener;
                AccountPaymentPresenter.QueryUpdateAccount += QueryUpdateAccountListener;
                AccountPaymentPresenter.SaveCreditCard += SaveCreditCardListener;
                AccountPaymentPresenter.RemovePaymentOption += RemovePaymentOptionListener;
                AccountPaymentPresenter.SetPrimaryCreditCard += SetPrimaryCreditCardListener;
            }
        }

        public virtual void UnsetPaymentPresenter(IAccountPaymentPresenter presenter)
        {
            // A presenter that is not the current one is ignored, so a view that unregisters late
            // cannot detach a newer presenter.
            if (presenter != null && AccountPaymentPresenter == presenter)
            {
                presenter.GetWallet -= GetWalletListener;
                presenter.QueryUpdateAccount -= QueryUpdateAccountListener;
                presenter.SaveCreditCard -= SaveCreditCardListener;
                presenter.RemovePaymentOption -= RemovePaymentOptionListener;
                presenter.SetPrimaryCreditCard -= SetPrimaryCreditCardListener;

                AccountPaymentPresenter = null;
            }
        }

        /// <summary>
        /// Swaps the AddGiftCard subscription from the old presenter to the new one; null detaches.
        /// </summary>
        public IGiftCardPaymentPresenter GiftCardPaymentPresenter {
            protected get { return _giftCardPaymentPresenter; }
            set {
                if (_giftCardPaymentPresenter != null)
                {
                    _giftCardPaymentPresenter.AddGiftCard -= AddGiftCardListener;
                }

                _giftCardPaymentPresenter = value;

                if (_giftCardPaymentPresenter != null)
                {
                    _giftCardPaymentPresenter.AddGiftCard += AddGiftCardListener;
                }
            }
        }

        protected virtual void GetWalletListener(object sender, EventArgs args)
        {
            // Not awaited; the refreshed wallet comes back through the manager's wallet update
            // event, which calls OnWalletUpdate.
            BasePaymentManager?.QueryWalletAsync(true);
        }

        private bool IsQueryingAccount { get; set; }

        /// <summary>
        /// QueryUpdatedAccountAsync catches its own exceptions, so the flag reset and
        /// OnQueryAccountUpdated after it run even when the query fails.
        /// </summary>
        protected virtual void QueryUpdateAccountListener(object sender, EventArgs args)
        {
            Task.Run(async () => {
                IsQueryingAccount = true;
                OnPaymentLoadingChange(null, null);

                await QueryUpdatedAccountAsync();

                IsQueryingAccount = false;
                AccountPaymentPresenter?.OnQueryAccountUpdated();
            });
        }

        protected virtual void SaveCreditCardListener(object sender, CreditCardPaymentOptionEventArgs args)
        {
            BasePaymentManager?.SaveCreditCard(args.CreditCard);
        }

        protected virtual void RemovePaymentOptionListener(object sender, CreditCardPaymentOptionEventArgs args)
        {
            BasePaymentManager?.RemovePaymentOption(args.CreditCard);
        }

        protected virtual void SetPrimaryCreditCardListener(object sender, CreditCardPaymentOptionEventArgs args)
        {
            BasePaymentManager?.SetPrimaryCreditCard(args.CreditCard);
        }

        protected virtual void AddGiftCardListener(object sender, GiftCardEventArgs args)
        {
            BasePaymentManager?.AddGiftCard(args.CardNumber);
        }

        /// <summary>
        /// Each result callback gives an exception precedence over data and sends the result to the
        /// matching presenter, if one is attached.
        /// </summary>
        public void OnSaveCreditCard(PassFail<CreditCardPaymentOption> passFail)
        {
            if (passFail.Exception != null)
                AccountPaymentPresenter?.OnSaveCreditCardException(passFail.Exception);
            else
                AccountPaymentPresenter?.OnSaveCreditCardResult(passFail.Data);
        }

        public void OnRemovePaymentOption(PassFail<bool> passFail)
        {
            if (passFail.Exception != null)
                AccountPaymentPresenter?.OnRemovePaymentOptionException(passFail.Exception);
            else
                AccountPaymentPresenter?.OnRemovePaymentOptionResult(passFail.Data);
        }

        public void OnSetPrimaryCreditCard(PassFail<bool> passFail)
        {
            if (passFail.Exception != null)
                AccountPaymentPresenter?.OnSetPrimaryCreditCardException(passFail.Exception);
            else
                AccountPaymentPresenter?.OnSetPrimaryCreditCardResult(passFail.Data);
        }

        public void OnAddGiftCard(PassFail<GiftCard> passFail)
        {
            if (passFail.Exception != null)
                GiftCardPaymentPresenter?.OnAddGiftCardException(passFail.Exception);
            else
                GiftCardPaymentPresenter?.OnAddGiftCardResult(passFail.Data);
        }

        #endregion

        #region IMasterPassAccountManager

        public bool IsMasterPassLoading() => IsQueryingMasterPassAppAuthentication;

        private bool _isQueryingMasterPassAppAuthentication;
        /// <summary>
        /// Every assignment refreshes the login presenter's loading UI, so the spinner follows the
        /// flag without separate calls.
        /// </summary>
        private bool IsQueryingMasterPassAppAuthentication {
            get { return _isQueryingMasterPassAppAuthentication; }
            set {
                _isQueryingMasterPassAppAuthentication = value;
                MasterPassLoginPresenter?.UpdateLoadingUi();
            }
        }

        /// <summary>
        /// Moves the GetMasterPassAppAuthentication subscription from the old presenter to the new
        /// one.
        /// </summary>
        public IMasterPassLoginPresenter MasterPassLoginPresenter {
            protected get { return _masterPassLoginPresenter; }
            set {
                if (_masterPassLoginPresenter != null)
                {
                    _masterPassLoginPresenter.GetMasterPassAppAuthentication -= OnGetMasterPassAppAuthentication;
                }

                _masterPassLoginPresenter = value;

                if (_masterPassLoginPresenter != null)
                {
                    _masterPassLoginPresenter.GetMasterPassAppAuthentication += OnGetMasterPassAppAuthentication;
                }
            }
        }
        private IMasterPassLoginPresenter _masterPassLoginPresenter;

        private MasterPassAppAuthentication _masterPassDataCache;

        protected virtual void OnGetMasterPassAppAuthentication(object sender, StringEventArgs args)
        {
            // A request that arrives while one is running is ignored; the flag is set
            // synchronously before Task.Run, so two quick requests cannot both start a fetch.
            if (IsQueryingMasterPassAppAuthentication)
            {
                return;
            }

            IsQueryingMasterPassAppAuthentication = true;

            Task.Run(async () => {
                var passFail = new PassFail<MasterPassAppAuthentication>();

                try
                {
                    // A cached result is returned regardless of args.Value; the service is called
                    // with it only on a cache miss.
                    var data = GetMasterPassDataCache();

                    if (data == null)
                    {
                        data = await _paymentService.GetMasterPassAppAuthenticationAsync(args.Value);
                        // A null result is cached too, but GetMasterPassDataCache then returns
                        // null, so the next request fetches again.
                        CacheMasterPassData(data);
                    }

                    // A null result is turned into an exception so the presenter receives
                    // OnException rather than a null result.
                    passFail.Data = data ?? throw new Exception("MasterPass app authentication fail");
                }
                catch (Exception e)
                {
                    passFail.Exception = e;
                }

                // Cleared before the presenter callbacks, so the presenter sees the loading state
                // already off when it handles the result.
                IsQueryingMasterPassAppAuthentication = false;

                if (passFail.Exception != null)
                {
                    MasterPassLoginPresenter.OnException(passFail.Exception);
                }
                else
                {
                    MasterPassLoginPresenter.OnMasterPassAppAuthenticationResult(passFail.Data);
                }
            });

        }

        protected virtual MasterPassAppAuthentication GetMasterPassDataCache()
        {
            // Uses local time for both the stamp and the check; the cache is valid while fewer
            // than MasterPassDataCacheMinutes have passed since CacheMasterPassData.
            return (DateTime.Now - _lastMasterPassDataCache).TotalMinutes < MasterPassDataCacheMinutes ? _masterPassDataCache : null;
        }

        protected virtual void CacheMasterPassData(MasterPassAppAuthentication data)
        {
            _masterPassDataCache = data;
            _lastMasterPassDataCache = DateTime.Now;
        }

        #endregion
    }
}
