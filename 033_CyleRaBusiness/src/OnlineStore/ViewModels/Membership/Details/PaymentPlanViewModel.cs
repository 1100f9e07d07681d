/*
 * Holds one membership payment plan for display. MapFromBusinessObject copies its values from an
 * API PaymentPlan, and the money fields get formatted text counterparts. The plan's frequency
 * string is converted into the PaymentFrequency enum together with display text.
 */
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Util;
using System;

namespace CyleRa.Business.OnlineStore.ViewModels.Membership.Details
{
    public class PaymentPlanViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? Priority { get; set; }
        public decimal? InitiationFee { get; set; }
        /// <summary>
        /// A null fee is shown as formatted zero; TagPriceText follows the same rule.
        /// </summary>
        public string InitiationFeeText => OnlineStoreUtils.FormatMoney(InitiationFee ?? 0);
        public decimal? TagPrice { get; set; }
        public string TagPriceText => OnlineStoreUtils.FormatMoney(TagPrice ?? 0);
        public PaymentFrequency PaymentFrequency { get; set; }
        public string PaymentFrequencyText { get; set; }
        public DateTime? BeginDate { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string MembershipDescription { get; set; }
        public string TermsAndConditions { get; set; }
        public string CancellationPolicy { get; set; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// Returns this, so callers can write new
        /// PaymentPlanViewModel().MapFromBusinessObject(plan). IsSelected is left unchanged.
        /// </summary>
        public PaymentPlanViewModel MapFromBusinessObject(PaymentPlan paymentPlan)
        {
            Id = paymentPlan.Id;
            Name = paymentPlan.Name;
            Priority = paymentPlan.Priority;
            InitiationFee = paymentPlan.InitiationFee;
            TagPrice = paymentPlan.TagPrice;
            BeginDate = paymentPlan.BeginDate;
            ExpiresOn = paymentPlan.ExpiresOn;
            // Only the description is converted from HTML to plain text; terms and cancellation
            // policy are copied as they are.
            MembershipDescription = StringUtil.HTMLtoText(paymentPlan.MembershipDescription);
            TermsAndConditions = paymentPlan.TermsAndConditions;
            CancellationPolicy = paymentPlan.CancellationPolicy;
            ConvertPaymentFrequency(paymentPlan.FrequencyType);
            return this;
        }

        /// <summary>
        /// Matches the string case-insensitively against three literals, so "MONTHLY" gives
        /// Monthly. Any other value falls through to OneTime.
        /// </summary>
        public void ConvertPaymentFrequency(string paymentFrequencyString)
        {
            if (paymentFrequencyString.Equals("monthly", StringComparison.InvariantCultureIgnoreCase))
            {
                PaymentFrequency = PaymentFrequency.Monthly;
            }
            else if (paymentFrequencyString.Equals("quarterly", StringComparison.InvariantCultureIgnoreCase))
            {
                PaymentFrequency = PaymentFrequency.Quarterly;
            }
            else if (paymentFrequencyString.Equals("annualey", StringComparison.InvariantCultureIgnoreCase))
            {
                PaymentFrequency = PaymentFrequency.Annual;
            }
            else
            {
                PaymentFrequency = PaymentFrequency.OneTime;
            }

            // Derived after the enum is set, so the text always matches the frequency, even when
            // this method is called outside mapping.
            PaymentFrequencyText = OnlineStoreUtils.GetPaymentFrequencyPerText(PaymentFrequency);
        }
    }
}
