/*
 * Callbacks through which fetched country or state/province data, or the failure of a fetch, is
 * delivered to the consumer.
 */
using System;
using System.Collections.Generic;

using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Services.CountryStateDataService
{
	public interface ICountryStateDataHandler
	{
		void OnCountryDataReceived (IList<Country> countryList, IDictionary<string, Country> countryMap);
		void OnStateProvinceDataReceivedForCountry (string countryCode, IList<StateProvince> stateProvinceList);

		void OnCountryDataError (Exception error);
		void OnStateProvinceDataError (Exception error);
	}
}
