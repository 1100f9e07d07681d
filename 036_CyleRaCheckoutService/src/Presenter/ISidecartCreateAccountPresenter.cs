/*
 * Callbacks for an account creation form: loading state, success, an error tied to one
 * CreateAccountInput field, an exception, country lists, and state lists keyed by country code.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface ISidecartCreateAccountPresenter
	{
	    void UpdateLoadingInputUi();
        void OnAccountCreated();
	    void OnInvalidInput(CreateAccountInput field, string message);
		void OnException(Exception exception);

        void OnCountryData(IList<Country> countries);
        void OnStateData(string countryCode, IList<StateProvince> stateProvinces);
	}
}
