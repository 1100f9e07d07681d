/*
 * Declares one Refit GET that returns featured products grouped per facility, for the application
 * id placed in the path.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IFeaturedProductsApiRefit
    {
        [Get("/applications/{applicationId}/featured-products")]
        Task<List<FacilityFeaturedProducts>> GetFeaturedProductsAsync(int applicationId);
    }
}
