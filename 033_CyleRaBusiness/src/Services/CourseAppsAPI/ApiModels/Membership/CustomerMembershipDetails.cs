/*
 * Holds one membership a customer has, with its id, name, status text, optional start and
 * expiration dates and an optional membership id.
 */
using System;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class CustomerMembershipDetails
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? ExpirationDate { get; set; } 
        public int? MembershipId { get; set; }

    }
}
