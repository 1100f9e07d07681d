/*
 * POST body for GetMembershipsAsync, listing the facility ids to query.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class MembershipsRequest
    {
        public IEnumerable <int> FacilityIds { get; set; }
    }
}
