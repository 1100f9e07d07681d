/*
 * Pairs a facility's ID with the featured products offered at that facility.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts
{
    public class FacilityFeaturedProducts
    {
        public int FacilityId { get; set; }
        public IEnumerable<FeaturedProduct> FeaturedProducts { get; set; }
    }
}
