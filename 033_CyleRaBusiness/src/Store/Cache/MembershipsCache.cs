/*
 * Caches facility memberships under keys that start with "MembershipsKey", using the shared store
 * cache logic.
 */
using Akavache;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;

namespace CyleRa.Business.Store.Cache
{
    public class MembershipsCache : OnlineStoreCache<FacilityMemberships>, IMembershipsCache
    {
        protected override string Key => "MembershipsKey";

        public MembershipsCache(IBlobCache cache) : base(cache)
        {
        }
    }
}
