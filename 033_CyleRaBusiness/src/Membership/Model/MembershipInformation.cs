/*
 * Holds one membership row for display. Ids are kept as strings and both dates are nullable, so a
 * missing start or end date stays null.
 */
using System;

namespace CyleRa.Business.Membership.Model
{
    public class MembershipInformation
    {
        public string CustomerId { get; set; }
        public string MembershipId { get; set; }
        public string MemberName { get; set; }
        public string MembershipName { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string FacilityName { get; set; }
    }
}
