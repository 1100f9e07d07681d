/*
 * Course-app version of the billing-address step for a payment card. It gets its payment card and
 * payment managers from the business locator and styles the next button. When the base class
 * delivers address data, it preselects the default country if none is chosen yet. Tearing down the
 * view clears the card manager's address cache.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.GeoData.Model;
using Cylera.Mobile.Services.Authentication.Models;
using Google.Android.Material.FloatingActionButton;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CreditCardAddressFragment : BaseCreditCardAddressFragment
    {
        protected override PaymentCardManager GetPaymentCardManager() => Business.Locator.Get<PaymentCardManager>();

        protected override IPaymentManager GetPaymentManager() => Business.Locator.Get<IPaymentManager>();
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Set floating button styles
            view.FindViewById<FloatingActionButton>(Resource.Id.creditCardAddressNextFab).SetPrimaryStyle();
        }
        public override void OnAddressInformationResult(UserProfileAddress address, IList<Country> countries, IDictionary<string, Country> countryMap)
        {
            base.OnAddressInformationResult(address, countries, countryMap);

            // The base result handling runs first on the calling thread; the spinner change is
            // posted to the UI thread.
            RunOnUiThread(() =>
            {
                // If no country is set yet, select the default one.
                if (string.IsNullOrWhiteSpace(CountryCode))
                {
                    // Select the default country if it is in the list.
                    var defaultCountry = countries.FirstOrDefault(r => r.CountryCode == ManageCreditCardUiUtil.DefaultCountryCode);
                    // If the default code is not in the list, the index stays -1 and the spinner
                    // keeps its current selection.
                    int defaultCountryIndex = defaultCountry != null ? countries.IndexOf(defaultCountry): -1;
                    if (defaultCountryIndex > -1) CountrySpinner.SetSelection(defaultCountryIndex);
                }
            });
        }

        public override void OnDestroyView()
        {
            // Clears the address cache on the locator-provided card manager before the base
            // teardown runs.
            GetPaymentCardManager().AddressCache = null;
            base.OnDestroyView();
        }
    }
}
