/*
 * Carries the facility IDs for a gift certificate request.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate
{
    public class GiftCertificatesRequest
    {
        public IEnumerable<int> FacilityIds { get; set; }
    }
}
