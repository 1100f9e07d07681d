/*
 * Carries the details of one food and beverage purchase, filled in by
 * ValnolorAnalyticsUtil.PostFoodAndBeveragePurchase and passed to the analytics service.
 */
using System;

namespace CyleRa.Business.Valnolor
{
    public class FoodAndBeveragePurchaseInfo
    {
        public string UserId { get; set; }

        public string CourseName { get; set; }

        public string FacilityId { get; set; }

        public string OrderId { get; set; }

        public DateTime DateCreated { get; set; }

        public double TotalPrice { get; set; }

        /// <summary>
        /// Holds bool.ToString() output, so "True" or "False" rather than a bool.
        /// </summary>
        public string IsGuestBoolString { get; set; }

        public string Name { get; set; }

        public string DeliveryMethod { get; set; }
    }
}
