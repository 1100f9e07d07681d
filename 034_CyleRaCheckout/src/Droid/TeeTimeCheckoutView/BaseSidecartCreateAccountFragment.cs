/*
 * Collects account details during checkout and hands them to the create-account service, acting as
 * both that service's view and its presenter. OnCreate restores the chosen state and country
 * codes, OnCreateView binds the widgets and prefills guest contact data, and OnStart hooks up
 * handlers, registers this fragment as presenter and requests any missing country or state lists.
 * OnStop undoes all of that. Service callbacks reach the widgets through RunOnUiThread. Choosing a
 * country triggers a states query, and returned states are applied only if they still match the
 * current country. Subclasses supply the TeeTimeCheckoutManager, which provides both the checkout
 * data and the service.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.GeoData.Model;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Droid.TeeTimeCheckoutView
{
    public abstract class BaseSidecartCreateAccountFragment : BaseCheckoutFlowFragment, ISidecartCreateAccountView, ISidecartCreateAccountPresenter, IOnBackListener
    {
        /// <summary>
        /// Bundle keys shared by OnSaveInstanceState, which writes the two selector codes, and
        /// OnCreate, which reads them back after recreation.
        /// </summary>
        protected const string STATE_CODE_KEY = "STATE_CODE_KEY";
        protected const string COUNTRY_CODE_KEY = "COUNTRY_CODE_KEY";

        protected SwipeRefreshLayout LoadingIndicator;
        protected TextView AgreementView;
        protected EditText NameInput;
        protected EditText EmailInput;
        protected EditText PasswordInput;
        protected EditText PhoneInput;
        protected EditText AddressInput;
        protected EditText PostalCodeInput;
        protected Spinner StateSelector;
        protected Spinner CountrySelector;
        protected TextView ContinueAction;
        protected TextView CancelAction;
        /// <summary>
        /// The six text fields, grouped so they can be enabled together and have their errors
        /// cleared together. The spinners are handled separately in SetSelectorsEnabled.
        /// </summary>
        protected EditText[] TextInputs;
        /// <summary>
        /// Codes of the current spinner choices, or empty if nothing is chosen. These are what
        /// CreateAccount receives, not the spinner positions.
        /// </summary>
        private string _stateCode = string.Empty;
        private string _countryCode = string.Empty;
        /// <summary>
        /// Counts calls to CloseScreen so that only the first one pops the back stack. It is never
        /// reset, so a cancel followed by an account-created callback still pops only once.
        /// </summary>
        private int isAccountCreatedCounter = 0;
        protected abstract TeeTimeCheckoutManager GetTeeTimeCheckoutManager();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null)
            {
                _stateCode = savedInstanceState.GetString(STATE_CODE_KEY);
                _countryCode = savedInstanceState.GetString(COUNTRY_CODE_KEY);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.fragment_sidecart_create_account, container, false);
            LoadingIndicator = rootView.FindViewById<SwipeRefreshLayout>(Resource.Id.loading_indicator);
            AgreementView = rootView.FindViewById<TextView>(Resource.Id.agreement);
            NameInput = rootView.FindViewById<EditText>(Resource.Id.name);
            EmailInput = rootView.FindViewById<EditText>(Resource.Id.email);
            PasswordInput = rootView.FindViewById<EditText>(Resource.Id.password);
            PhoneInput = rootView.FindViewById<EditText>(Resource.Id.phone_number);
            AddressInput = rootView.FindViewById<EditText>(Resource.Id.address);
            PostalCodeInput = rootView.FindViewById<EditText>(Resource.Id.postal_code);
            StateSelector = rootView.FindViewById<Spinner>(Resource.Id.state_select);
            CountrySelector = rootView.FindViewById<Spinner>(Resource.Id.country_select);
            ContinueAction = rootView.FindViewById<TextView>(Resource.Id.continue_action);
            CancelAction = rootView.FindViewById<TextView>(Resource.Id.cancel);

            // The swipe gesture is turned off, so this layout serves only as a loading spinner
            // driven by Refreshing in OnUiThreadUpdateUi.
            LoadingIndicator.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors(LoadingIndicator);

            // Needed so links inside the HTML set through AgreementHtml respond to taps.
            AgreementView.MovementMethod = LinkMovementMethod.Instance;

            // Must be built here, before OnStart, because OnUiThreadUpdateUi and
            // ClearErrorMessages loop over it.
            TextInputs = new EditText[] { NameInput, EmailInput, PasswordInput, PhoneInput, AddressInput, PostalCodeInput };

            // Only grab email and phone if no saved state exists
            if (savedInstanceState == null)
            {
                // On recreation Android restores these EditText contents itself, so assigning them
                // again would overwrite what the user typed.
                EmailInput.Text = CheckoutData.GuestEmailAddress;
                PhoneInput.Text = CheckoutData.GuestPhoneNumber;
            }

            SidecartCreateAccountViewUtil.SetStaticUi(this);

            return rootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            InnerOnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            InnerOnResume();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutString(STATE_CODE_KEY, _stateCode);
            outState.PutString(COUNTRY_CODE_KEY, _countryCode);
        }

        public override void OnStop()
        {
            // Handlers are detached before base.OnStop runs. This is the reverse of OnStart, where
            // they are attached after the base call.
            InnerOnStop();
            base.OnStop();
        }

        /// <summary>
        /// Read through the abstract manager on every access rather than cached, so a subclass
        /// decides which manager backs the data and the service.
        /// </summary>
        protected override TeeTimeCheckoutData CheckoutData => GetTeeTimeCheckoutManager().CheckoutData;

        protected virtual SidecartCreateAccountService CreateAccountService => GetTeeTimeCheckoutManager().CreateAccountService;

        protected virtual bool IsCreatingAccount => CreateAccountService.IsCreatingAccount();

        /// <summary>
        /// The presenter is set before any query, so results come back to this fragment. A list is
        /// requested only when its spinner is empty. States are queried only if a country code is
        /// known, for example "US" restored after a rotation while the new state spinner has no
        /// items.
        /// </summary>
        protected virtual void InnerOnStart()
        {
            CreateAccountService.Presenter = this;
            StateSelector.ItemSelected += OnStateSelected;
            CountrySelector.ItemSelected += OnCountrySelected;
            ContinueAction.Click += OnContinueCreateAccount;
            CancelAction.Click += OnCancelCreateAccount;
            if ((CountrySelector.Adapter?.Count ?? 0) == 0)
            {
                CreateAccountService.QueryCountries();
            }
            if (!string.IsNullOrWhiteSpace(_countryCode) && (StateSelector.Adapter?.Count ?? 0) == 0)
            {
                CreateAccountService.QueryStates(_countryCode);
            }
            OnUiThreadUpdateUi();
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, SidecartCreateAccountResource.CreateAccountScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            StateSelector.ItemSelected -= OnStateSelected;
            CountrySelector.ItemSelected -= OnCountrySelected;
            ContinueAction.Click -= OnContinueCreateAccount;
            CancelAction.Click -= OnCancelCreateAccount;
            // Clearing the presenter means the service no longer holds this stopped fragment.
            CreateAccountService.Presenter = null;
            SwipeRefreshUtil.StopRefreshing(LoadingIndicator);
        }

        /// <summary>
        /// While an account is being created, every text input, both selectors and Cancel are
        /// disabled. Continue is also disabled during plain loading. For example, if the service is
        /// loading but not creating, the inputs stay enabled while Continue is off.
        /// </summary>
        protected virtual void OnUiThreadUpdateUi()
        {
            var isLoading = CreateAccountService.IsLoading();
            LoadingIndicator.Refreshing = isLoading;
            var enableControls = !IsCreatingAccount;
            foreach (var input in TextInputs) input.Enabled = enableControls;
            SetSelectorsEnabled();
            ContinueAction.Enabled = enableControls && !isLoading;
            CancelAction.Enabled = enableControls;
        }

        protected virtual void SetStateSpinner(IList<StateProvince> states)
        {
            var stateAdapter = new StateProvinceAdapter(Activity, Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem, states);
            StateSelector.Adapter = stateAdapter;
        }
        protected virtual void OpenStateSelect() => StateSelector.PerformClick();
        /// <summary>
        /// Turns the selected position into a code through the adapter's Data. If the adapter is
        /// not a StateProvinceAdapter or has no data, the code becomes empty.
        /// </summary>
        protected virtual void OnStateSelected(object sender, EventArgs args)
        {
            var currentAdapter = StateSelector.Adapter as StateProvinceAdapter;
            var state = currentAdapter?.Data?[StateSelector.SelectedItemPosition];
            _stateCode = state?.Code ?? string.Empty;
        }

        protected virtual void SetCountrySpinner(IList<Country> countries)
        {
            var stateAdapter = new CountryAdapter(Activity, Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem, countries);
            CountrySelector.Adapter = stateAdapter;
        }
        protected virtual void OpenCountrySelect() => CountrySelector.PerformClick();
        /// <summary>
        /// Unlike a state selection, this also asks for the new country's states, which arrive in
        /// OnStateData. The previous _stateCode is kept here.
        /// </summary>
        protected virtual void OnCountrySelected(object sender, EventArgs args)
        {
            var currentAdapter = CountrySelector.Adapter as CountryAdapter;
            var country = currentAdapter?.Data?[CountrySelector.SelectedItemPosition];
            _countryCode = country?.Code ?? string.Empty;
            CreateAccountService.QueryStates(_countryCode);
        }

        /// <summary>
        /// The state spinner is enabled only if it has a StateProvinceAdapter with items whose Data
        /// is not the service's shared EmptyStateProvincesData instance. This is a reference check,
        /// so an equal but separate empty list would not match. For the country spinner, a null
        /// adapter makes the comparison false.
        /// </summary>
        protected virtual void SetSelectorsEnabled()
        {
            var enable = !IsCreatingAccount;
            var stateSelectorAdapter = StateSelector.Adapter as StateProvinceAdapter;
            StateSelector.Enabled = enable
                && (stateSelectorAdapter != null)
                && stateSelectorAdapter.Count > 0
                && (!ReferenceEquals(stateSelectorAdapter.Data, SidecartCreateAccountService.EmptyStateProvincesData));
            CountrySelector.Enabled = enable && (CountrySelector.Adapter?.Count > 0);
        }

        protected virtual void ClearErrorMessages()
        {
            foreach (var input in TextInputs) TextInputUtil.SetError(input, null);
        }

        /// <summary>
        /// Most fragments will always return true here because the age requirement toggle isn't displayed.
        /// </summary>
        protected virtual bool IsAgeRequirementMet => true;

        /// <summary>
        /// Ignored while a request is running, so a double tap cannot submit twice. Old errors are
        /// cleared first, so only errors from this attempt appear. Raw field text and the stored
        /// codes are passed, along with the IsAgeRequirementMet hook.
        /// </summary>
        protected virtual void OnContinueCreateAccount(object sender, EventArgs args)
        {
            if (IsCreatingAccount) return;
            ClearErrorMessages();
            CreateAccountService.CreateAccount(NameInput.Text, EmailInput.Text, PasswordInput.Text, PhoneInput.Text, AddressInput.Text, PostalCodeInput.Text, _stateCode, _countryCode, IsAgeRequirementMet);
        }

        /// <summary>
        /// Uses a post-increment: the first call sees 0 and pops, and every later call sees 1, 2
        /// and so on, so it does nothing.
        /// </summary>
        protected virtual void CloseScreen()
        {
            if (isAccountCreatedCounter ++ == 0)
            {
                FragmentManager.PopBackStack();
            }
        }

        /// <summary>
        /// Cancel does nothing while an account is being created, matching the disabled button in
        /// OnUiThreadUpdateUi.
        /// </summary>
        protected virtual void OnCancelCreateAccount(object sender, EventArgs args)
        {
            if (IsCreatingAccount) return;
            CloseScreen();
        }

        protected virtual void SetHint(EditText editText, string hint) => TextInputUtil.SetHint(editText, hint);

        #region ISidecartCreateAccountView
        public string AgreementHtml { set => AgreementView.TextFormatted = HtmlUtil.CreateHtmlSpan(value); }
        public string NameHint { set => SetHint(NameInput, value); }
        public string EmailHint { set => SetHint(EmailInput, value); }
        public string PasswordHint { set => SetHint(PasswordInput, value); }
        public string PhoneHint { set => SetHint(PhoneInput, value); }
        public string AddressHint { set => SetHint(AddressInput, value); }
        public string PostalCodeHint { set => SetHint(PostalCodeInput, value); }
        public string StateHint { set { value = string.Empty; } }
        public string CountryHint { set { value = string.Empty; } }
        public string ContinueActionText { set => ContinueAction.Text = value; }
        public string CancelActionText { set => CancelAction.Text = value; }
        /// <summary>
        /// Sets the spinner directly, but the next SetSelectorsEnabled call can override it.
        /// </summary>
        public bool EnableStateInput { set => StateSelector.Enabled = value; }
        #endregion ISidecartCreateAccountView

        #region ISidecartCreateAccountServiceView
        /// <summary>
        /// Widget updates from the service are pushed onto the UI thread before OnUiThreadUpdateUi
        /// touches any view.
        /// </summary>
        public void UpdateLoadingInputUi()
        {
            RunOnUiThread(OnUiThreadUpdateUi);
        }

        /// <summary>
        /// Routed through CloseScreen, so a repeated callback, or one that follows a cancel, does
        /// not pop the back stack again.
        /// </summary>
        public virtual void OnAccountCreated()
        {
            CloseScreen();
        }

        public void OnInvalidInput(CreateAccountInput field, string message)
        {
            RunOnUiThread(() => OnUiThreadOnInvalidField(field, message));
        }

        public virtual void OnException(Exception exception)
        {
            RunOnUiThread(() => ShowErrorDialog(exception));
        }

        /// <summary>
        /// The index is computed against _countryCode at callback time. A result of -1, meaning the
        /// code was not found, leaves the spinner at its default position. Enablement is rechecked
        /// because the adapter has just changed.
        /// </summary>
        public virtual void OnCountryData(IList<Country> countries)
        {
            var selectedIndex = SidecartCreateAccountService.GetCountryCodeIndex(countries, _countryCode);
            RunOnUiThread(() =>
            {
                SetCountrySpinner(countries);
                if (selectedIndex > -1)
                {
                    CountrySelector.SetSelection(selectedIndex);
                }
                SetSelectorsEnabled();
            });
        }

        /// <summary>
        /// Results for any country other than the current one are dropped. If the user picks CA and
        /// then US, a late CA reply cannot replace the US list.
        /// </summary>
        public virtual void OnStateData(string countryCode, IList<StateProvince> stateProvinces)
        {
            if (countryCode == _countryCode)
            {
                var selectedIndex = SidecartCreateAccountService.GetStateCodeIndex(stateProvinces, _stateCode);
                RunOnUiThread(() =>
                {
                    SetStateSpinner(stateProvinces);
                    if (selectedIndex > -1)
                    {
                        StateSelector.SetSelection(selectedIndex);
                    }
                    SetSelectorsEnabled();
                });
            }
        }
        #endregion ISidecartCreateAccountServiceView

        /// <summary>
        /// A text field gets focus, the keyboard and an inline error. State and Country open their
        /// dropdowns instead, which leaves toFocus null, so the message appears in a dialog. The
        /// same happens for any field not listed. An empty or whitespace message only moves focus.
        /// </summary>
        protected virtual void OnUiThreadOnInvalidField(CreateAccountInput field, string message)
        {
            EditText toFocus = null;
            switch (field)
            {
                case CreateAccountInput.Name:
                    toFocus = NameInput;
                    break;
                case CreateAccountInput.Email:
                    toFocus = EmailInput;
                    break;
                case CreateAccountInput.Password:
                    toFocus = PasswordInput;
                    break;
                case CreateAccountInput.Phone:
                    toFocus = PhoneInput;
                    break;
                case CreateAccountInput.Address:
                    toFocus = AddressInput;
                    break;
                case CreateAccountInput.PostalCode:
                    toFocus = PostalCodeInput;
                    break;
                case CreateAccountInput.State:
                    OpenStateSelect();
                    break;
                case CreateAccountInput.Country:
                    OpenCountrySelect();
                    break;
            }
            if (toFocus != null)
            {
                toFocus.RequestFocus();
                ScreenKeyboardUtil.ShowKeyboard(toFocus);
            }
            if (!string.IsNullOrWhiteSpace(message))
            {
                if (toFocus == null) ShowErrorAcknowledgeDialog(message);
                else TextInputUtil.SetError(toFocus, message);
            }
        }

        /// <summary>
        /// Uses the same IsCreatingAccount check that makes Cancel a no-op, so it returns true only
        /// while an account request is in progress.
        /// </summary>
        public bool OnBack()
        {
            return IsCreatingAccount;
        }
    }
}
