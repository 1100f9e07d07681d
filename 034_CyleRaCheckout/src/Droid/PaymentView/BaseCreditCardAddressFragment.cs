/*
 * Collects the billing street address, postal code and country for a credit card that is being
 * added or edited, and hands the assembled card off to be saved. When the view is created, the
 * fields are prefilled from the card manager's AddressCache or else from the card being edited. On
 * start the fragment registers itself as presenter with both managers and raises
 * GetAddressInformation; the countries then arrive through OnAddressInformationResult, which fills
 * and enables the spinner. Save validates through ManageCreditCardUiUtil and raises
 * SaveCreditCard; a successful result clears the manager's data and ends the manage flow. On stop
 * it unregisters and writes the current field values back into AddressCache, so returning to the
 * screen restores them.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Xception;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public abstract class BaseCreditCardAddressFragment : BaseCheckoutModuleFragment, ICreditCardAddressScreen, IPaymentCardAddressPresenter, IAccountPaymentPresenter, IOnBackListener
    {
        /// <summary>
        /// Request code for the information-error dialog; OnDialogAction matches it to pop the back
        /// stack instead of using the default handling.
        /// </summary>
        protected static int InformationErrorCode = 431;

        /// <summary>
        /// Bundle key for CountryCode; the spinner index key is declared but only the code is
        /// written to the saved state here.
        /// </summary>
        protected const string COUNTRY_CODE_KEY = "COUNTRY_CODE_KEY";
        protected const string COUNTRY_SPINNER_INDEX_KEY = "COUNTRY_SPINNER_INDEX_KEY";

        protected View ContainerView;
        protected SwipeRefreshLayout LoadingIndicator;

        protected EditText AddressView;
        protected EditText PostalCodeView;
        protected Spinner CountrySpinner;

        protected View SaveAction;

        /// <summary>
        /// Profile address from the last address-information result, passed to SetInitialAddressUi
        /// when the view is rebuilt.
        /// </summary>
        protected UserProfileAddress _address;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null)
            {
                // The country is kept as a code, not a spinner position, because the spinner has
                // no items until the countries arrive after start.
                CountryCode = savedInstanceState.GetString(COUNTRY_CODE_KEY);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_credit_card_address, container, false);
            ContainerView = view.FindViewById(Resource.Id.content_container);
            LoadingIndicator = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            AddressView = view.FindViewById<EditText>(Resource.Id.address);
            PostalCodeView = view.FindViewById<EditText>(Resource.Id.postal_code);
            CountrySpinner = view.FindViewById<Spinner>(Resource.Id.country);
            SaveAction = view.FindViewById<View>(Resource.Id.creditCardAddressNextFab);
            ContainerView.Click += DismissKeyboard;
            SwipeRefreshUtil.SetSwipeRefreshColors(LoadingIndicator);
            // Swipe-to-refresh is turned off so the indicator only reflects loading state; the
            // spinner stays disabled until OnAddressInformationResult fills it.
            LoadingIndicator.Enabled = false;
            CountrySpinner.Enabled = false;

            CountrySpinner.Prompt = PaymentManagerResource.Country;
            ManageCreditCardUiUtil.SetAddressHintUi(this);

            CreditCardAddress cache = GetPaymentCardManager().AddressCache;
            // No cache means no earlier visit in this flow: the fields are prefilled from the card
            // being edited, or left empty for a new card.
            if (cache == null)
            {
                CreditCardPaymentOption card = GetPaymentCardManager().EditingCreditCard;
                if (card != null)
                {
                    AddressText = card.Address;
                    PostalCodeText = card.PostalCode;
                    CountryCode = card.CountryCode;
                }
            }
            else 
            {
                // The country map is passed as null because the countries are not loaded yet at
                // this point.
                ManageCreditCardUiUtil.SetInitialAddressUi(this, cache, _address, null);            
            }
            PostalCodeView.SetOnEditorActionListener(new EditorActionListener
            {
                ActionIdAction = _ =>
                {
                    // The IME action on the postal code opens the country picker if no country is
                    // chosen yet, otherwise closes the keyboard; returning true consumes the
                    // action.
                    if (string.IsNullOrWhiteSpace(CountryCode))
                    {
                        OpenCountrySelect();
                    }
                    else
                    {
                        ScreenKeyboardUtil.HideKeyboard(PostalCodeView);
                    }
                    return true;
                }
            });            
            AndroidCheckoutModuleConfig.SetHideSuggestions(PostalCodeView);
            return view;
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
            outState.PutString(COUNTRY_CODE_KEY, CountryCode);
        }

        public override void OnStop()
        {
            InnerOnStop();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            View.Click -= DismissKeyboard;
            base.OnDestroyView();
        }

        protected virtual void InnerOnStart()
        {
            // Registration comes before GetAddressInformation is raised, so the result callback
            // finds this fragment as presenter.
            GetPaymentCardManager().Presenter = this;
            GetPaymentManager().SetAccountPaymentPresenter(this);
            CountrySpinner.ItemSelected += OnCountrySelected;
            SaveAction.Click += OnSaveAction;
            // Raised with no sender or args; the answer comes back through
            // OnAddressInformationResult or OnAddressInformationException.
            GetAddressInformation?.Invoke(null, null);
            OnUiThreadUpdateUi();
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.CreditCardAddressScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            CountrySpinner.ItemSelected -= OnCountrySelected;
            SaveAction.Click -= OnSaveAction;
            GetPaymentCardManager().Presenter = null;
            GetPaymentManager().UnsetPaymentPresenter(this);

            // Snapshot of the fields, taken on every stop; CountryIndex lets
            // OnAddressInformationResult restore the spinner position, and CountryName is left
            // empty.
            CreditCardAddress newCache = new CreditCardAddress
            {
                Address = AddressText,
                PostalCode = PostalCodeText,
                CountryCode = CountryCode,
                CountryName = "",
                CountryIndex = CountrySpinner.SelectedItemPosition
            };
            GetPaymentCardManager().AddressCache = newCache;
            // Stops the indicator so it is not left spinning when the screen comes back.
            SwipeRefreshUtil.StopRefreshing(LoadingIndicator);
        }

        protected virtual void DismissKeyboard(object sender, EventArgs args)
        {
            ScreenKeyboardUtil.HideKeyboard(Activity);
        }

        protected virtual void OnUiThreadUpdateUi()
        {
            // Posted to the indicator's own queue so the Refreshing change is applied on the
            // view's thread after pending layout.
            LoadingIndicator.Post(() => LoadingIndicator.Refreshing = IsLoading());

            // Fields are locked only while a card save runs, but the save button is disabled
            // during any loading on either manager.
            bool isSaving = GetPaymentManager().IsSavingCreditCard();
            bool isEnabled = !isSaving;
            AddressView.Enabled = isEnabled;
            PostalCodeView.Enabled = isEnabled;
            CountrySpinner.Enabled = isEnabled;
            SaveAction.Enabled = !IsLoading();
        }

        protected abstract PaymentCardManager GetPaymentCardManager();

        protected abstract IPaymentManager GetPaymentManager();

        protected virtual void SetCountrySpinner(IList<Country> countries)
        {
            var adapter = new CountryAdapter(Activity, Android.Resource.Layout.SimpleSpinnerItem, Android.Resource.Layout.SimpleSpinnerDropDownItem, countries);
            CountrySpinner.Adapter = adapter;
        }

        protected virtual void OpenCountrySelect()
        {
            CountrySpinner.PerformClick();
        }

        protected virtual void OnCountrySelected(object sender, EventArgs args)
        {
            // Maps the spinner position to a Country through the adapter's list; if the adapter is
            // missing or there is no country, the code becomes empty.
            CountryAdapter adapter = CountrySpinner.Adapter as CountryAdapter;
            IList<Country> countries = adapter?.Data;
            Country selectedCountry = countries?[CountrySpinner.SelectedItemPosition];
            CountryCode = selectedCountry?.Code ?? string.Empty;
        }

        protected virtual bool IsLoading()
        {
            return GetPaymentCardManager().IsLoading ||
                    GetPaymentManager().IsLoading();
        }

        protected virtual void OnSaveAction(object sender, EventArgs args)
        {
            // Old errors are cleared first, so only the result of this validation is shown.
            foreach (var field in new[] {AddressView, PostalCodeView})
                SetError(field, null);

            CreditCardAddress address = ManageCreditCardUiUtil.ValidateAddress(this);
            // An empty ErrorMessage means the address passed validation.
            if (string.IsNullOrWhiteSpace(address.ErrorMessage))
            {
                CreditCardPaymentOption creditCard = GetPaymentCardManager().GetCreditCard(address);
                SaveCreditCard?.Invoke(null, new CreditCardPaymentOptionEventArgs(creditCard));
            } 
            else 
            {
                if (address.ErrorField == CreditCardAddress.Field.Country) 
                {
                    // A country error opens the picker instead of showing a text error.
                    OpenCountrySelect();
                } 
                else 
                {
                    EditText field = null;
                    switch (address.ErrorField) 
                    {
                        case CreditCardAddress.Field.Address:
                            field = AddressView;
                            break;
                        case CreditCardAddress.Field.PostalCode:
                            field = PostalCodeView;
                            break;
                    }
                    // An error field other than address or postal code gets no inline message.
                    if (field != null) 
                    {
                        SetError(field, address.ErrorMessage);
                        field.RequestFocus();
                        ScreenKeyboardUtil.ShowKeyboard(field);
                    }
                }
            }
        }

        protected virtual void SetHint(EditText editText, string hint)
        {
            TextInputUtil.SetHint(editText, hint);
        }

        protected virtual void SetError(EditText editText, string error)
        {
            TextInputUtil.SetError(editText, error);
        }

        public event EventHandler GetAddressInformation;

        public string AddressHint
        {
            set => SetHint(AddressView, value);
        }

        public string PostalCodeHint
        {
            set => SetHint(PostalCodeView, value);
        }

        public string CountryHint
        {
            set => value = string.Empty;
        }

        public string AddressText
        {
            get => AddressView.Text;
            set => AddressView.Text = value;
        }

        public string PostalCodeText
        {
            get => PostalCodeView.Text;
            set => PostalCodeView.Text = value;
        }

        public string CountryText
        {
            set => value = string.Empty;             
        }

        public string CountryCode { get; set; }

        /// <summary>
        /// Manager callbacks may arrive off the UI thread, so the refresh is marshalled onto it.
        /// </summary>
        public virtual void UpdateLoadingUi() => RunOnUiThread(OnUiThreadUpdateUi);

        public virtual void OnAddressInformationResult(UserProfileAddress address,
            IList<Country> countries,
            IDictionary<string, Country> countryMap)
        {
            // Computed before switching threads, from the current CountryCode, the profile address
            // and the list; -1 means no match and leaves the selection alone.
            int selectedCountryCodeIndex = ManageCreditCardUiUtil.GetDefaultCountryIndex(CountryCode, address, countries);
            _address = address;

            RunOnUiThread(() =>
            {
                SetCountrySpinner(countries);
                if (selectedCountryCodeIndex > -1)
                {
                    CountrySpinner.SetSelection(selectedCountryCodeIndex);
                }

                CreditCardAddress cache = GetPaymentCardManager().AddressCache;
                ManageCreditCardUiUtil.SetInitialAddressUi(this, cache, address, countryMap);

                // The cached index is re-applied only if it is in range and the country at that
                // index has the current CountryCode; for example, a cached index of 5 with 3
                // countries is ignored.
                int selectedIndex = cache?.CountryIndex ?? -1;
                if (selectedIndex > -1 && selectedIndex < countries.Count)
                {
                    if (countries[selectedIndex].CountryCode == CountryCode)
                    {
                        CountrySpinner.SetSelection(selectedIndex);
                    }
                }
                // Enabled only once the list is loaded, matching the disabled state set in
                // OnCreateView.
                CountrySpinner.Enabled = true;
            });
        }

        public virtual void OnAddressInformationException(Exception e)
        {
            OnException(e);
        }

        protected virtual void OnException(Exception e)
        {
            // Card-information errors get an acknowledge dialog tagged with InformationErrorCode,
            // which leaves the screen when dismissed; all other errors get the general error
            // dialog.
            RunOnUiThread(() =>
            {
                OnUiThreadUpdateUi();

                if (CheckoutModuleExceptionUtil.IsManagePaymentCreditCardInformationError(e))
                {
                    string action = TeeTimeCheckoutFlowResource.AcknowledgeDialogAction;
                    string message = CheckoutModuleExceptionUtil.GetManagePaymentErrorMessage(e);
                    ShowActionDialog("", message, action, InformationErrorCode, "", "", false);
                }
                else
                {
                    ShowErrorDialog(e);
                }
            });
        }

        public override void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {
            if (errorCode == InformationErrorCode)
                FragmentManager.PopBackStack();
            else
                base.OnDialogAction(errorCode, buttonType);
        }

        public event EventHandler<CreditCardPaymentOptionEventArgs> SaveCreditCard;

        public virtual void OnSaveCreditCardResult(CreditCardPaymentOption result)
        {
            // Manager data is cleared before the UI work; if the activity is not an
            // IManageCardFlowCoordinator, the flow is not ended here.
            GetPaymentCardManager().ClearData();
            RunOnUiThread(() =>
            {
                OnUiThreadUpdateUi();

                var manageFlowCoordinator = Activity as IManageCardFlowCoordinator;
                manageFlowCoordinator?.EndManageFlow(true);
            });
        }

        public virtual void OnSaveCreditCardException(Exception exception)
        {
            OnException(exception);
        }

        /// <summary>
        /// This member and the account-payment callbacks below have empty bodies, and the events
        /// below are never raised in this class.
        /// </summary>
        void IAccountPaymentPresenter.UpdateUi()
        {
        }

        public event EventHandler GetWallet;

        public event EventHandler QueryUpdateAccount;

        public event EventHandler<CreditCardPaymentOptionEventArgs> RemovePaymentOption;

        public event EventHandler<CreditCardPaymentOptionEventArgs> SetPrimaryCreditCard;

        public void OnQueryAccountUpdated()
        {
        }

        public void OnRemovePaymentOptionResult(bool result)
        {
        }

        public void OnRemovePaymentOptionException(Exception exception)
        {
        }

        public void OnSetPrimaryCreditCardResult(bool result)
        {
        }

        public void OnSetPrimaryCreditCardException(Exception exception)
        {
        }

        public bool OnBack()
        {
            // Returns true exactly while the payment manager reports that a card save is in
            // progress.
            return GetPaymentManager().IsSavingCreditCard();
        }
    }
}
