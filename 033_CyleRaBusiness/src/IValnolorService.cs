/*
 * Declares the Valnolor reporting calls, whose signatures differ: checkoutAsGuest is a string in
 * OnPurchase but a bool in OnVipPurchase.
 */
using System;
using System.Collections.Generic;
using CyleRa.Business.Valnolor;

namespace CyleRa.Business
{
    /// <summary>
    /// Purchase, identity and screen-view reporting to Valnolor.
    /// </summary>
    public interface IValnolorService
    {
        void OnPurchase(string userId, string orderId,
            string checkoutAsGuest, string name, double quantity, string currency, string contentId,
            string facilityName, string facilityLocationCity, DateTime startDate,  double price);

        /// <summary>
        /// Price, currency and quantity come in a different order than in OnPurchase, so callers
        /// must match each signature.
        /// </summary>
        void OnVipPurchase(string userId, string orderId, string name, string productTypeId, double price, string currency, double quantity,  bool checkoutAsGuest);

        void RegisterIdentityLink(IDictionary<string, string> identity);

        void TrackView(string screenName);

        void OnFoodAndBeveragePurchase(FoodAndBeveragePurchaseInfo purchaseItem);
    }
}
