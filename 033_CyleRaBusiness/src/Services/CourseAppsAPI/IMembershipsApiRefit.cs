/*
 * Two Refit calls share the memberships path: the POST sends a MembershipsRequest body and lists
 * facility memberships, and the GET sends email as a query parameter and returns membership
 * details.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface IMembershipsApiRefit
    {
        [Post("/applications/{applicationId}/memberships")]
        Task<List<FacilityMemberships>> GetMembershipsAsync(int applicationId, [Body] MembershipsRequest request);

        [Get("/applications/{applicationId}/memberships")]
        Task<List<FacilityMembershipDetails>> GetMembershipsForUserAsync(int applicationId, string email);
    }
}
