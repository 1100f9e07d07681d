/*
 * Fetches countries, and a country's states/provinces, on background tasks via the lookup service.
 * It reports each result or exception to the data handler, so callbacks arrive off the caller's
 * thread. A per-kind flag drops repeated requests while one is running. FirstCountries and
 * FilterCountries shape the country request and its cache key, and FilterCountries also limits
 * which codes may be asked for states.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using CyleRa.Mobile.GeoData.Service.Model;
using CyleRa.Mobile.GeoData.Service;

namespace CyleRa.Services.CountryStateDataService
{
	public class CountryStateDataService
	{
		protected readonly ICountryStateDataHandler dataHandler;
		protected readonly ILocationLookupService lookupService;
		
		/// <summary>
		/// Set before the worker starts and cleared on the worker after the handler callback
		/// returns; while set, calls of the same kind are dropped, not queued.
		/// </summary>
		protected volatile bool isFetchingCountryData = false;
		protected volatile bool isFetchingStateData = false;

		public IList<string> FirstCountries { get; set; }
		public IList<string> FilterCountries { get; set; }

		public CountryStateDataService (ICountryStateDataHandler dataHandler, ILocationLookupService lookupService)
		{
			this.dataHandler = dataHandler ?? throw new ArgumentNullException ("dataHandler");
			this.lookupService = lookupService ?? throw new ArgumentNullException ("lookupService");
		}		

		public virtual void GetCountryData ()
		{
			if (isFetchingCountryData) {
				return;
			}

			isFetchingCountryData = true;

			Task.Run (async () => {
				try {
					string cacheKey = GetCountryDataCacheKey();
					CountryPassFail result = await lookupService.GetCountriesAsync (cacheKey, FirstCountries, FilterCountries);

					// Failures carried in the result are rethrown into the catch so they reach the
					// same error callback as thrown errors.
					if (result.Exception != null) {
						throw result.Exception;
					}
					else {
						dataHandler.OnCountryDataReceived (result.Data, result.Map);
					}
				} catch (Exception e) {
					dataHandler.OnCountryDataError (e);
				}

				isFetchingCountryData = false;
			});
		}

		public virtual void GetStateData (string countryCode)
		{
			if (isFetchingStateData) {
				return;
			}

			isFetchingStateData = true;

			Task.Run (async () => {
				try {
					// A null FilterCountries makes the Contains check null, which passes; with
					// FilterCountries set to ["US"], "US" passes and "CA" fails.
					bool isValidCountryCode = !string.IsNullOrEmpty (countryCode) && FilterCountries?.Contains (countryCode) != false;

					if (!isValidCountryCode) {
						throw new ArgumentException ("countryCode");
					}

					StateProvincePassFail result = await lookupService.GetStateProvinceByCountryCodeAsync (countryCode);

					if (result.Exception != null) {
						throw result.Exception;
					}
					else {
						dataHandler.OnStateProvinceDataReceivedForCountry (countryCode, result.Data);
					}
				} catch (Exception e) {
					dataHandler.OnStateProvinceDataError (e);
				}

				isFetchingStateData = false;
			});
		}

		/// <summary>
		/// Starts at 19 and folds in each code as hash*31 + code hash, FirstCountries first and
		/// then FilterCountries; with both null the key is "CountryDataCache.19".
		/// </summary>
		protected virtual string GetCountryDataCacheKey ()
		{
			const int seed = 19;
			const int oddPrimeMultiplier = 31;

			int hash = seed;

			if (FirstCountries != null) {
				foreach (var country in FirstCountries) {
					hash = (hash * oddPrimeMultiplier) + country.GetHashCode ();
				}
			}

			if (FilterCountries != null) {
				foreach (var country in FilterCountries) {
					hash = (hash * oddPrimeMultiplier) + country.GetHashCode ();
				}
			}

			return string.Format ("{0}.{1}", "CountryDataCache", hash);
		}


	}
}
