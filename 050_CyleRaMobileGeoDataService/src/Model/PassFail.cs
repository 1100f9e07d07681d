/*
 * Result holders for lookups: on success Data, and Map for countries, are set and Exception is
 * null; on failure only Exception is set.
 */
using CyleRa.Mobile.GeoData.Model;
using System;
using System.Collections.Generic;

namespace CyleRa.Mobile.GeoData.Service.Model
{
    public class CountryPassFail
    {
        public IList<Country> Data { get; set; }

        /// <summary>
        /// Keyed by country Code.
        /// </summary>
        public IDictionary<string, Country> Map { get; set; }

        public Exception Exception { get; set; }
    }

    public class StateProvincePassFail
    {
        public IList<StateProvince> Data { get; set; }

        public Exception Exception { get; set; }
    }
}
