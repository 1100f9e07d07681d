/*
 * Copies a user-profile address into plain string properties for the course-apps API, matching
 * each field by the same name.
 */
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels
{
    public class Address
    {
        public string Line1 { get; set; }
        public string Line2 { get; set; }
        public string City { get; set; }
        public string StateProvinceCode { get; set; }
        public string StateProvince { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }

        public void MapFromBusinessObject(UserProfileAddress address)
        {
            // With a null source every property stays unchanged, so User.MapFromBusinessObject
            // still ends up with a non-null Address whose fields are all null.
            if (address == null) return;

            Line1 = address.Line1;
            Line2 = address.Line2;
            City = address.City;
            StateProvinceCode = address.StateProvinceCode;
            StateProvince = address.StateProvince;
            PostalCode = address.PostalCode;
            Country = address.Country;
        }

    }
}
