/*
 * One featured product, with an optional Priority and its list of variants.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts
{
    public class FeaturedProduct
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int? Priority { get; set; }
        public List<FeaturedProductVariant> Variants { get; set; }
    }
}
