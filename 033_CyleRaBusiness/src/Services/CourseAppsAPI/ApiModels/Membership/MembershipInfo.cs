/*
 * Describes one membership with its id, display text, image link and list of payment plans.
 */
using System.Collections.Generic;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class MembershipInfo
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public IEnumerable<PaymentPlan> PaymentPlans { get; set; }
    }
}
