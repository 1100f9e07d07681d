/*
 * Declares an asynchronous, keyless cache for featured products grouped by facility: insert a
 * collection and read it back whole.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;

namespace CyleRa.Business.FeaturedProducts
{
    public interface IFeaturedProductsCache
    {
        Task<IEnumerable<FacilityFeaturedProducts>> GetAsync();

        Task InsertAsync(IEnumerable<FacilityFeaturedProducts> featuredProducts);
    }
}
