/*
 * Requests address data through an event, then receives the profile address, the country list and
 * a country map keyed by string, or an exception.
 */
using System;
using System.Collections.Generic;

using CyleRa.Mobile.GeoData.Model;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Checkout.Service.Presenter
{
	public interface IPaymentCardAddressPresenter
	{
		event EventHandler GetAddressInformation;
		void UpdateLoadingUi();
		void OnAddressInformationResult(UserProfileAddress address, IList<Country> countries, IDictionary<string, Country> countryMap);
		void OnAddressInformationException(Exception e);
	}
}
