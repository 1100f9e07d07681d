/*
 * Groups the memberships of one customer at one facility, the element type returned by
 * GetMembershipsForUserAsync.
 */
namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class FacilityMembershipDetails
    { 
        public int FacilityId { get; set; }
        public string FacilityName { get; set; }
        public int CustomerId { get; set; }
        public CustomerMembershipDetails[] Memberships { get; set; } 

    }
}
