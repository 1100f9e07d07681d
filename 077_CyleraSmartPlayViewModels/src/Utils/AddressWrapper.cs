/*
 * Joins an address into one line as "line1, city state, country, postal code"; null parts become
 * empty text.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Smart.Play.ViewModels.Utils
{
    public static class AddressWrapper
    {
        public static string FullAddress(this Address address)
        {
            return address.Line1 + ", " + address.City + " " + address.StateProvinceCode + ", " + address.Country + ", " + address.PostalCode;
        }
    }
}
