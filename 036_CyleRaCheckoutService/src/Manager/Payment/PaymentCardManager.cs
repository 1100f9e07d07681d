/*
 * Holds the state of a credit card being added or edited, turns it into a CreditCardPaymentOption,
 * and loads address data for the card address screen. When the presenter raises
 * GetAddressInformation, the manager fetches the user's profile address and the country list on
 * the thread pool. While it works it toggles IsLoading, which asks the presenter to refresh its
 * loading UI. Finally it hands the presenter either the results or the exception. ClearData resets
 * the edit state between flows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.GeoData.Service.Model;

namespace CyleRa.Checkout.Service.Manager.Payment
{
    public class PaymentCardManager
    {
        private readonly ILocationLookupService _locationLookupService;

        private readonly IAuthenticationService _authenticationService;

        private bool _isLoading = false;
        
        private IPaymentCardAddressPresenter _presenter;

        public PaymentCardManager(ILocationLookupService locationLookupService, IAuthenticationService authenticationService)
        {
            _locationLookupService = locationLookupService;
            _authenticationService = authenticationService;
        }

        /// <summary>
        /// Leaves SelectedAccountBalanceCurrencyCode and the presenter untouched.
        /// </summary>
        public void ClearData()
        {
            EditingCreditCard = null;
            CreditCardInformation = null;
            AddressCache = null;
        }

        public CreditCardPaymentOption EditingCreditCard { get; set; }

        public string SelectedAccountBalanceCurrencyCode { get; set; }

        public CreditCardInformation CreditCardInformation
        {
            get;
            set;
        }

        public CreditCardAddress AddressCache
        {
            get;
            set;
        }

        /// <summary>
        /// Returns null until both card details and an address exist. An edit keeps the existing
        /// card's type and default flag. A new card, with EditingCreditCard null, gets its type
        /// detected from the number and is marked as default, because IsDefault falls back to true.
        /// </summary>
        public CreditCardPaymentOption GetCreditCard(CreditCardAddress address)
        {
            CreditCardPaymentOption creditCardPaymentOption = null;

            if (CreditCardInformation != null && address != null)
            {
                var number = CreditCardInformation.CardNumber;
                
                var cardType = EditingCreditCard?.Type;
                if (EditingCreditCard == null)
                {
                    cardType = CreditCardUtil.GetCardType(number).ToString();
                }
               
                creditCardPaymentOption = new CreditCardPaymentOption()
                {
                    WalletOptionId = CreditCardInformation.WalletOpitonId,
                    Name = CreditCardInformation.NameOnCard,
                    Number = number,
                    Type = cardType,
                    ExpirationMonth = CreditCardInformation.ExpirationMonth.ToString(),
                    ExpirationYear = CreditCardInformation.ExpirationYear.ToString(),
                    Address = address.Address,
                    PostalCode = address.PostalCode,
                    CountryCode = address.CountryCode,
                    IsDefault = EditingCreditCard?.IsDefault ?? true
                };
            }

            return creditCardPaymentOption;
        }

        protected virtual void OnLoadingChange()
        {
            Presenter?.UpdateLoadingUi();
        }

        /// <summary>
        /// Every assignment, even of the same value, notifies the presenter through
        /// OnLoadingChange; only this class and its subclasses can set it.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;

            protected set
            {
                _isLoading = value;
                OnLoadingChange();
            }
        }

        public IPaymentCardAddressPresenter Presenter
        {
            get => _presenter;

            // Unhooks the old presenter before hooking the new one. Only the current presenter's
            // requests start lookups, and reassigning the same presenter does not subscribe it
            // twice.
            set
            {
                if (_presenter != null)
                {
                    _presenter.GetAddressInformation -= OnGetAddressInformation;
                }

                _presenter = value;
                if (_presenter != null)
                {
                    _presenter.GetAddressInformation += OnGetAddressInformation;
                }
            }
        }

        /// <summary>
        /// Runs the lookup on the thread pool without awaiting it, so the presenter callbacks
        /// arrive off the raising thread.
        /// </summary>
        protected virtual void OnGetAddressInformation(object sender, EventArgs args)
        {
            Task.Run(() => GetAddressInformation());
        }

        protected virtual async Task GetAddressInformation()
        {
            Exception exception = null;
            UserProfileAddress address = null;
            IList<Country> countries = null;
            IDictionary<string, Country> countryCodeMap = null;

            // Set before either await, so the presenter shows loading across both lookups.
            IsLoading = true;

            try
            {
                // For latest address information from authentication
                var profile = await _authenticationService.GetUserProfileAsync(false);
                
                // A missing profile leaves the address null, which is passed to the presenter as
                // is rather than treated as an error.
                address = profile?.Address;

                var countryPassFail = await _locationLookupService.GetCountriesAsync("");
                // Null data makes the comparison false, so a missing list counts as failure, as
                // does an empty one. The lookup's own exception is thrown when present; otherwise
                // a generic one is.
                if (countryPassFail.Data?.Count > 0)
                {
                    countries = countryPassFail.Data;

                    countryCodeMap = countryPassFail.Map;
                }
                else
                {
                    throw countryPassFail.Exception ?? new Exception("Country query fail");
                }
            }
            catch (Exception e)
            {
                exception = e;
            }

            // Cleared before the presenter is told, so the loading state is off when the result or
            // error arrives. A country failure also discards the profile address that was already
            // read.
            IsLoading = false;

            if (exception != null)
            {
                Presenter?.OnAddressInformationException(exception);
            }
            else
            {
                Presenter?.OnAddressInformationResult(address, countries, countryCodeMap);
            }
        }
    }
}
