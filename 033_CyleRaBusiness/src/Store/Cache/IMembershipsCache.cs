using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;

namespace CyleRa.Business.Store.Cache
{
    public interface IMembershipsCache
    {
        Task<IEnumerable<FacilityMemberships>> GetAsync(IEnumerable<int> facilityIds);
        Task InsertAsync(IEnumerable<int> facilityIds, IEnumerable<FacilityMemberships> entities);
    }
}
