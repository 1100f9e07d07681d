// Stand-in for the Valnolor tracker (the analytics SDK that 015 binds: its binding holds the
// event interfaces only, with no entry point to an events instance, and the SDK cannot be had
// here). The screen views, purchases and identity links reported are kept for the run.
using System;
using System.Collections.Generic;
using CyleRa.Business;
using CyleRa.Business.Valnolor;

namespace CyleRa.Droid.Analytics.Service
{
    public class ValnolorService : IValnolorService
    {
        /// <summary>Each event reported, as its name and values.</summary>
        public List<string> Events { get; } = new List<string>();

        public IDictionary<string, string> Identity { get; private set; } = new Dictionary<string, string>();

        public void OnPurchase(string userId, string orderId, string checkoutAsGuest, string name, double quantity, string currency, string contentId,
            string facilityName, string facilityLocationCity, DateTime startDate, double price)
            => Events.Add($"Purchase {userId} {orderId} {checkoutAsGuest} {name} {quantity} {currency} {contentId} {facilityName} {facilityLocationCity} {startDate:O} {price}");

        public void OnVipPurchase(string userId, string orderId, string name, string productTypeId, double price, string currency, double quantity, bool checkoutAsGuest)
            => Events.Add($"VipPurchase {userId} {orderId} {name} {productTypeId} {price} {currency} {quantity} {checkoutAsGuest}");

        public void RegisterIdentityLink(IDictionary<string, string> identity) => Identity = identity;

        public void TrackView(string screenName) => Events.Add("View " + screenName);

        public void OnFoodAndBeveragePurchase(FoodAndBeveragePurchaseInfo purchaseItem)
            => Events.Add($"FoodAndBeveragePurchase {purchaseItem.UserId} {purchaseItem.OrderId} {purchaseItem.FacilityId} {purchaseItem.TotalPrice} {purchaseItem.DeliveryMethod}");
    }
}
