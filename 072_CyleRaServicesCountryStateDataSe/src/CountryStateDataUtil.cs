/*
 * Finds countries and states/provinces in lists by exact, case-sensitive match on Code, returning
 * either a position or the item itself.
 */
using System;
using System.Collections.Generic;

using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Services.CountryStateDataService
{
	public static class CountryStateDataUtil
	{
		public static int? GetIndexOfCountry (string countryCode, IList<Country> countryList)
		{
			return GetIndexOfItem (
				val: countryCode,
				src: countryList,
				comparator: (item, val) => string.Equals (item.Code, val));
		}

		public static int? GetIndexOfState (string stateProvinceCode, IList<StateProvince> stateProvinceList)
		{
			return GetIndexOfItem (
				val: stateProvinceCode,
				src: stateProvinceList,
				comparator: (item, val) => string.Equals (item.Code, val));
		}

		/// <summary>
		/// Null when the code is null, the list is null or no item matches.
		/// </summary>
		public static Country GetCountry (string countryCode, IList<Country> countryList)
		{
			Country result = null;

			var index = GetIndexOfCountry (countryCode, countryList);

			if (index.HasValue) {
				result = countryList [index.Value];
			}

			return result;
		}

		public static StateProvince GetState (string stateProvinceCode, IList<StateProvince> stateProvinceList)
		{
			StateProvince result = null;

			var index = GetIndexOfState (stateProvinceCode, stateProvinceList);

			if (index.HasValue) {
				result = stateProvinceList [index.Value];
			}

			return result;
		}

		/// <summary>
		/// Linear scan returning the index of the first match, so duplicates resolve to the
		/// earliest; for "CA" in codes ["US","CA"] it returns 1. Null inputs or no match give null
		/// rather than -1.
		/// </summary>
		static int? GetIndexOfItem<T> (string val, IList<T> src, Func<T, string, bool> comparator)
		{
			if (val != null && src != null && comparator != null) {
				int i = 0;

				foreach (var item in src) {
					if (comparator (item, val)) {
						return i;
					}

					++i;
				}
			}

			return null;
		}
	}
}
