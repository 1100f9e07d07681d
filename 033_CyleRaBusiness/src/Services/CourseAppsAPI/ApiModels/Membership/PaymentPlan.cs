/*
 * Describes a membership payment plan: fees, a frequency given as a string, an optional validity
 * window and policy text, plus lowercase string constants for frequency values.
 */
using System;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership
{
    public class FrequencyTypeConstants
    {
        public const string Monthly = "monthly";
        public const string Quarterly = "quarterly";
        public const string Annualey = "annualey";
        public const string OneTime = "onetime";
    }

    public class PaymentPlan
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Priority, the fees and the dates are nullable, so an absent value stays null instead of
        /// becoming zero or DateTime.MinValue.
        /// </summary>
        public int? Priority { get; set; }
        public decimal? InitiationFee { get; set; }
        public decimal? TagPrice { get; set; }
        public string FrequencyType { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string MembershipDescription { get; set; }
        public string TermsAndConditions { get; set; }
        public string CancellationPolicy { get; set; }
    }
}
