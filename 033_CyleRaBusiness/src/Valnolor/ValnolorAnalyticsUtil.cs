/*
 * Turns checkout, order, VIP and login data into calls on an IValnolorService looked up through
 * Locator. Each public method reads its inputs with null-conditional fallbacks, builds the
 * arguments that service method takes, and calls it only when the lookup is non-null. Every method
 * wraps its work in a try/catch that hands any exception to ExceptionService.LogException with
 * method and class name strings, so the exception is not rethrown to the caller. No state is kept
 * between calls.
 */
using CyleRa.Business.Service;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service.Model;
using Cylera.Mobile.Services.Common.Resources;
using Cylera.Smart.Play.Model.Services.Orders;
using System;
using System.Collections.Generic;

namespace CyleRa.Business.Valnolor
{
    public static class ValnolorAnalyticsUtil
    {
        /// <summary>
        /// Looked up anew on every read rather than cached; when it is null, each ?. call below is
        /// skipped with no error.
        /// </summary>
        private static IValnolorService Valnolor
        {
            get => Locator.Get<IValnolorService>();
        }

        public static void PostPurchase(TeeTimeCheckoutData checkoutData, CyleRa.Checkout.Model.Reservation.ReservationConfirmation teeTimeResult, string userProfileGUID)
        {
            try
            {
                var group = userProfileGUID;
                // A null reservation result yields an empty transaction id.
                var transactionId = teeTimeResult?.ReservationID.ToString() ?? string.Empty;
                // checkoutData is dereferenced without ?. here, so a null checkoutData throws at
                // this line; the catch logs it and no purchase event is sent.
                var mode = checkoutData.IsStartedAsGuest.ToString();
                var isVip = checkoutData?.IsPurchasingVip ?? false;
                // Example: a hot-deal VIP purchase of product "Gold" gives the localized "HotDeal"
                // text followed by " + Gold"; a plain purchase gives "Course Round".
                var purchaseTypeString = (checkoutData?.FinalCheckoutInvoice?.IsHotDeal ?? false) ? ModuleResources.ToLocalBrand("HotDeal") : "Course Round";
                var vipTypeString = isVip ? checkoutData?.VipProduct?.ProductInformation?.ProductName : "LanreDor";
                purchaseTypeString = isVip ? $"{purchaseTypeString} + {vipTypeString}" : purchaseTypeString;
                // FinalCheckoutInvoice is dereferenced directly on these two lines, so a null
                // invoice also ends in the catch.
                var playerCount = checkoutData.FinalCheckoutInvoice.PlayerCount;
                var currency = checkoutData.FinalCheckoutInvoice.CurrencyCode;

                var itemTypeIdItems = checkoutData?.ProductResult?.CustomerSubscription?.Product?.ProductTypeId ?? 0;
                var courseId = checkoutData?.FacilityId ?? 0;
                // For VIP purchases the item pairs facility and product type, e.g. FacilityId 42
                // and ProductTypeId 3 give "42 + 3"; otherwise just "42". Missing values fall back
                // to 0.
                var item = isVip ? $"{courseId} + {itemTypeIdItems}" : $"{courseId}";
                var courseName = checkoutData?.Facility?.FacilityName ?? string.Empty;
                var address = checkoutData?.Facility?.AddressString ?? string.Empty;
                // A missing tee time is sent as default(DateTime), which is DateTime.MinValue.
                var date = checkoutData?.TeeTimeInvoice?.Time ?? default(DateTime);
                // Any null along the chain gives 0; the total is converted to double for the
                // service call.
                var price = (double)(checkoutData?.FinalCheckoutInvoice?.DueOnline?.Summary?.Total ?? 0);
                Valnolor?.OnPurchase(group, transactionId, mode, purchaseTypeString, playerCount, currency, item, courseName, address, date, price);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "PostPurchase", "ValnolorAnalyticsUtil");
            }
        }

        public static void PostFoodAndBeveragePurchase(string userId, Cylera.Smart.Play.Model.DataContracts.Relatives.FacilityVendorDetail facility, ISmartPlayOrderService? orderService, string deliveryMethod)
        {
            try
            {
                // Missing facility or order data becomes placeholder text such as "null Order Id"
                // rather than an empty string.
                string courseName = facility?.Name ?? "null Course Name";
                string facilityId = facility?.ID.ToString() ?? "null Facility Id";
                string orderId = orderService?.Invoice?.OrderNumber ?? "null Order Id";
                const string name = "Food and Beverage Purchase";
                // Local clock time at the moment of this call, not a time taken from the order.
                DateTime dateCreated = DateTime.Now;
                double totalPrice = (double)(orderService?.Invoice?.GrandTotal?.Value ?? 0);
                bool isGuestMode = orderService?.IsGuestMode ?? false;
                FoodAndBeveragePurchaseInfo? purchaseInfo = new FoodAndBeveragePurchaseInfo
                {
                    UserId = userId,
                    CourseName = courseName,
                    FacilityId = facilityId,
                    OrderId = orderId,
                    DateCreated = dateCreated,
                    TotalPrice = totalPrice,
                    IsGuestBoolString = isGuestMode.ToString(),
                    Name = name,
                    DeliveryMethod = deliveryMethod
                };
                Valnolor?.OnFoodAndBeveragePurchase(purchaseInfo);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "PostFoodAndBeveragePurchase", "ValnolorAnalyticsUtil");
            }
        }

        public static void PostVipPurchase(PurchaseDetail purchaseDetail)
        {
            try
            {
                // The subscription id serves as the group; missing subscription data gives empty
                // strings and a price of 0.
                var group = purchaseDetail?.CustomerSubscription?.CustomerSubscriptionId.ToString() ?? string.Empty;
                var transactionId = purchaseDetail?.PurchaseId.ToString() ?? string.Empty;
                var purchaseType = purchaseDetail?.CustomerSubscription?.Product?.ProductName?.ToUpper() ?? string.Empty;
                var item = purchaseDetail?.CustomerSubscription?.Product?.ProductTypeId.ToString() ?? string.Empty;
                var price = (double)(purchaseDetail?.Invoice?.TotalDue ?? 0);
                var currency = purchaseDetail?.Invoice?.CurrencyCode ?? string.Empty;
                // Each VIP purchase is reported as a single unit, and forceSend is always false
                // here.
                var quantity = 1;
                var forceSend = false;
                Valnolor?.OnVipPurchase(group, transactionId, purchaseType, item, price, currency, quantity, forceSend);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "PostVipPurchase", "ValnolorAnalyticsUtil");
            }
        }

        public static void OnRegisterIDLink(string userProfileGUID, string userName)
        {
            try
            {
                // Both values are passed as given, including null; the keys are fixed labels.
                var customDictionary = new Dictionary<string, string>
                {
                    { "User ID", userProfileGUID },
                    { "Login", userName }
                };
                Valnolor?.RegisterIdentityLink(customDictionary);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "OnRegisterIDLink", "ValnolorAnalyticsUtil");
            }
        }

        public static void TrackScreenView(string screenName)
        {
            try
            {
                // The screen name is forwarded unchanged.
                Valnolor?.TrackView(screenName);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, "TrackScreenView", "ValnolorAnalyticsUtil");
            }
        }
    }
}
