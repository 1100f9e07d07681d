/*
 * Holds the country, state or province and postal code that a new account's address step collects,
 * all as settable properties.
 */
using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    public class NewAccountAddressData : NewAccountData
    {
        public Country Country { get; set; }
        public StateProvince State { get; set; }
        public string PostalCode { get; set; }
    }
}
