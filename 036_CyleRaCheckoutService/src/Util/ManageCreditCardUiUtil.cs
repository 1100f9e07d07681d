/*
 * Turns credit card and billing address screen input into validated CreditCardInformation and
 * CreditCardAddress objects, and fills those screens with hints and starting values. The
 * initial-value methods read from the screen's existing card, a cached address, the user profile
 * address and a country map. The validate methods check fields in a fixed order and record only
 * the first error they find. GetUndefinedInformationInput and GetDefaultCountryIndex help the
 * caller decide which input to open next and which country to preselect.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Views;
using static CyleRa.Checkout.Service.PaymentManagerResource;

namespace CyleRa.Checkout.Service.Util
{
    public static class ManageCreditCardUiUtil
    {
        /// <summary>
        /// Used by GetDefaultCountryIndex when neither the screen nor the profile address gives a
        /// country.
        /// </summary>
        public static string DefaultCountryCode = "US";

        public static void SetInformationHintUi(ICreditCardInformationScreen screen)
        {
            screen.NameOnCardHint = NameOnCard;
            screen.CardNumberHint = CardNumber;
            screen.ExpirationHint = ExpirationHint;
        }

        public static void SetInitialCreditCardUi(ICreditCardInformationScreen screen, CreditCardNumberUtil util)
        {
            var creditCard = screen.CreditCard;
            // A non-zero wallet option id means the card is already stored, so its full number is
            // never shown.
            var isEditingCard = (creditCard?.WalletOptionId ?? 0) != 0;
            screen.IsEditingCard = isEditingCard;
            screen.NameOnCardText = creditCard?.Name;
            var cardNumber = creditCard?.Number;
            // A stored card shows an obscured number built from its last four digits and type; a
            // new card shows whatever number it holds.
            screen.CardNumberText = isEditingCard ? util.ObscuredNumber(creditCard.LastFour, creditCard.Type) : cardNumber;
            // This runs before the card's parsed month and year are copied, so when the screen has
            // no month or year yet, the text comes from the card itself.
            SetExpirationDateUi(screen);
            if (creditCard != null) {
                // Month and year are stored only when both parse; otherwise the screen keeps its
                // current values.
                if (int.TryParse(creditCard.ExpirationMonth, out var month) && int.TryParse(creditCard.ExpirationYear, out var year)) {
                    screen.ExpirationMonth = month;
                    screen.ExpirationYear = year;
                }
            }
        }

        public static void SetExpirationDateUi(ICreditCardInformationScreen screen)
        {
            var month = screen.ExpirationMonth;
            var year = screen.ExpirationYear;
            // If either part is zero, the expiration text is taken from the card; otherwise it is
            // formatted from the screen's month and year.
            var dateUi = (month == 0 || year == 0) ? CreditCardExpiration(screen.CreditCard) :
                MonthYearCreditCardExpiration(month, year);
            screen.ExpirationText = dateUi;
        }

        public static CreditCardInformation ValidateInformation(ICreditCardInformationScreen screen, CreditCardNumberUtil util)
        {
            var info = new CreditCardInformation();
            var walletOptionId = screen.CreditCard?.WalletOptionId ?? 0;
            info.WalletOpitonId = walletOptionId;
            // Number checks apply only to new cards, because a stored card's number is not on
            // screen. Each later block runs only while info.IsValid still holds, so the first
            // failing field's message and field are the ones returned.
            if (walletOptionId == 0 && info.IsValid) {
                info.CardNumber = util.StripSpaces(screen.CardNumberText);
                if (string.IsNullOrWhiteSpace(info.CardNumber)) {
                    info.ErrorMessage = ErrorUndefinedCreditCardNumber;
                    info.ErrorField = CreditCardInformation.Field.Number;
                } else if (!util.IsNumberLengthValid(info.CardNumber)) {
                    info.ErrorMessage = ErrorEnterValidCreditCardNumber;
                    info.ErrorField = CreditCardInformation.Field.Number;
                }
            }

            if (info.IsValid) {
                info.NameOnCard = screen.NameOnCardText;
                if (string.IsNullOrWhiteSpace(info.NameOnCard)) {
                    info.ErrorMessage = ErrorInvalidNameOnCard;
                    info.ErrorField = CreditCardInformation.Field.Name;
                }
            }

            if (info.IsValid) {
                info.ExpirationMonth = screen.ExpirationMonth;
                info.ExpirationYear = screen.ExpirationYear;
                // The date counts as undefined only when both month and year are zero; a single
                // zero goes to IsMonthYearValid.
                if (info.ExpirationMonth == 0 && info.ExpirationYear == 0) {
                    info.ErrorMessage = ErrorUndefinedExpirationDate;
                    info.ErrorField = CreditCardInformation.Field.Date;
                } else if (!util.IsMonthYearValid(info.ExpirationMonth, info.ExpirationYear)) {
                    info.ErrorMessage = ErrorInvalidExpirationDate;
                    info.ErrorField = CreditCardInformation.Field.Date;
                }
            }

            return info;
        }

        public static CreditCardInformation.Field GetUndefinedInformationInput(Manager.Payment.PaymentCardManager cardManager)
        {
            var undefinedField = CreditCardInformation.Field.None;
            var info = cardManager.CreditCardInformation;
            // Only a new card with missing or invalid information is checked. The first empty
            // field is returned, in the order number, name, date, and None is returned otherwise.
            if (cardManager.EditingCreditCard == null && !(info?.IsValid ?? false)) {
                if (string.IsNullOrWhiteSpace(info?.CardNumber)) {
                    undefinedField = CreditCardInformation.Field.Number;
                } else if (string.IsNullOrWhiteSpace(info?.NameOnCard)) {
                    undefinedField = CreditCardInformation.Field.Name;
                } else if ((info?.ExpirationMonth ?? 0) == 0) {
                    undefinedField = CreditCardInformation.Field.Date;
                }
            }

            return undefinedField;
        }

        public static void SetAddressHintUi(ICreditCardAddressScreen screen)
        {
            screen.AddressHint = StreetAddress;
            screen.PostalCodeHint = PostalCode;
            screen.CountryHint = Country;
        }

        public static void SetInitialAddressUi(
            ICreditCardAddressScreen screen, CreditCardAddress addressCache,
            Cylera.Mobile.Services.Authentication.Models.UserProfileAddress address,
            IDictionary<string, CyleRa.Mobile.GeoData.Model.Country> countryMap)
        {
            var addressText = screen.AddressText;
            var postalCode = screen.PostalCodeText;
            var countryCode = screen.CountryCode;
            var countryName = string.Empty;
            // Prefilling happens only when all three screen fields are blank, so user edits are
            // never overwritten. For each field the cached address wins over the profile address.
            if (string.IsNullOrWhiteSpace(addressText) && string.IsNullOrWhiteSpace(postalCode) && string.IsNullOrWhiteSpace(countryCode)) {
                screen.AddressText = addressCache?.Address ?? address?.Line1;
                screen.PostalCodeText = addressCache?.PostalCode ?? address?.PostalCode;
                countryCode = addressCache?.CountryCode ?? address?.Country;
                screen.CountryCode = countryCode;
                countryName = addressCache?.CountryName;
            }

            // When no cached name is known, the name is looked up by code, e.g. profile country
            // "CA" with an empty cache shows the map's entry for "CA". An unknown code leaves the
            // text empty.
            if (string.IsNullOrWhiteSpace(countryName) && !string.IsNullOrWhiteSpace(countryCode) && countryMap?.Count > 0) {
                if (countryMap.TryGetValue(countryCode, out var country)) {
                    countryName = country.CountryName;
                }
            }

            screen.CountryText = countryName;
        }

        public static int GetDefaultCountryIndex(
            string currentCountryCode, Cylera.Mobile.Services.Authentication.Models.UserProfileAddress address,
            IList<CyleRa.Mobile.GeoData.Model.Country> countries)
        {
            int defaultIndex = -1;
            // Fallback order: screen code, then profile country, then DefaultCountryCode.
            if (string.IsNullOrWhiteSpace(currentCountryCode)) {
                currentCountryCode = address?.Country ?? DefaultCountryCode;
            }

            int count = countries?.Count ?? 0;
            // The first exact, case-sensitive code match wins; -1 means no match or an empty or
            // null list.
            for (int i = 0; i < count; ++i)
            {
                var country = countries[i];
                if (country.CountryCode == currentCountryCode)
                {
                    defaultIndex = i;
                    break;
                }
            }

            return defaultIndex;
        }

        public static CreditCardAddress ValidateAddress(ICreditCardAddressScreen screen)
        {
            var address = new CreditCardAddress();
            address.Address = screen.AddressText;

            // The address is required; the postal code that follows is copied without any check;
            // the country code is required.
            if (string.IsNullOrWhiteSpace(address.Address) && address.IsValid) {
                address.ErrorMessage = ErrorUndefinedAddress;
                address.ErrorField = CreditCardAddress.Field.Address;
            }

            if (address.IsValid) {
                address.PostalCode = screen.PostalCodeText;
            }

            if (address.IsValid) {
                address.CountryCode = screen.CountryCode;
                if (string.IsNullOrWhiteSpace(address.CountryCode)) {
                    address.ErrorMessage = ErrorUndefinedCountry;
                    address.ErrorField = CreditCardAddress.Field.Country;
                }
            }

            return address;
        }
    }
}
