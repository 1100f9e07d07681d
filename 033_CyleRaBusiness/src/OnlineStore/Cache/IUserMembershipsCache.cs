using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache.Sqlite3;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using Xamarin.Essentials;

namespace CyleRa.Business.OnlineStore.Cache
{
    public interface IUserMembershipsCache
    {
        Task<IEnumerable<FacilityMembershipDetails>> GetAsync(string userEmail);
        Task InsertAsync(string userEmail, IEnumerable<FacilityMembershipDetails> entities);
        Task InvalidateCacheAsync(string userEmail);
    }
}
