/*
 * Extends the checkout view model with extra steps after the order ends. It sends one event to the
 * app analytics and one purchase record to the Valnolor utility. It also shortens API error
 * messages before they are shown. Each reporting step catches its own exceptions, so a logging
 * failure cannot undo or interrupt a purchase that has already ended.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Checkout;
using CyleRa.Business.Valnolor;
using CyleRa.SmartPlay.WebApi.Contracts;
using System;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;

namespace CyleRa.Business.SmartPlay
{
    /// <summary>
    /// Checkout screen that adds analytics and Valnolor purchase logging after the base ends the
    /// order, and trims API error text.
    /// </summary>
    public class CustomCheckoutViewModel : CheckoutViewModel
    {
        public CustomCheckoutViewModel(ICheckoutViewManager viewManager, ISmartPlayOrderService orderService, 
            IAuthenticationService authenticationProvider, IGnGeneralProvider generalProvider, IGnPaymentProvider gnPaymentProvider)
            : base(viewManager, orderService, authenticationProvider, generalProvider, gnPaymentProvider)
        {
        }

        /// <summary>
        /// The base runs first so the order is finished before it is reported. The analytics event
        /// is sent on the calling thread, and the Valnolor post is then started in the background.
        /// </summary>
        protected override void EndPurchaseOrder(Payment payment, string phoneNumber, DeliveryOptions deliveryOptions)
        {
            base.EndPurchaseOrder(payment, phoneNumber, deliveryOptions);
            ReportAnalytics(payment, deliveryOptions);
            LogValnolorAnalytics(deliveryOptions);
        }

        protected virtual void ReportAnalytics(Payment payment, DeliveryOptions deliveryOptions)
        {
            try
            {
                // The facility comes from the base's GetFacility and is cast to Facility to read
                // its name and ID. A null facility or payment throws here and is swallowed by the
                // empty catch, so no event is sent.
                FacilityVendorDetail facility = GetFacility();
                bool isPickup = deliveryOptions.DeliveryMethod == DeliveryMethod.Pickup;
                string vendorName = ((Facility)facility).Name;
                string vendorId = ((Facility)facility).ID.ToString();
                Amount amount = payment.Amount;
                // The payment amount is converted to decimal because the place-order event takes a
                // decimal value.
                decimal paymentAmount = (decimal)amount.Value;
                string currencyCode = amount.CurrencyCode;
                AppAnalytics.LogSmartPlayPlaceOrderCustomEvent(isPickup, vendorName, vendorId, paymentAmount, currencyCode);
            }
            catch (Exception)
            {
            }
        }

        protected virtual void LogValnolorAnalytics(DeliveryOptions deliveryOptions)
        {
            // Runs on the thread pool without being awaited, so checkout continues at once. Any
            // exception, including a failed profile load, is only written to the console.
            Task.Run(async ()=> 
            {
                try
                {
                    FacilityVendorDetail facility = GetFacility();
                    var user = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false);
                    // With no user profile or no Guid, an empty user id is posted.
                    string userId = user?.Guid ?? string.Empty;
                    bool isPickup = deliveryOptions.DeliveryMethod == DeliveryMethod.Pickup;
                    // The purchase type is the delivery method's enum name, for example "Pickup".
                    string purchaseType = deliveryOptions.DeliveryMethod.ToString();
                    ValnolorAnalyticsUtil.PostFoodAndBeveragePurchase(userId, facility, orderService, purchaseType);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            });
        }

        /// <summary>
        /// Keeps only the text before a "Response code:" marker, or failing that before an
        /// "ErrorID" marker. For "Card declined Response code: 402" the marker is at index 14, so
        /// "Card declined " is returned.
        /// </summary>
        protected override string CleanupApiError(string message)
        {
            int index = message?.IndexOf("Response code:") ?? -1;
            // The "ErrorID" marker is only searched for when "Response code:" is missing or sits
            // at index 0.
            index = index > 0 ? index : (message?.IndexOf("ErrorID") ?? -1);
            // If neither marker is found after index 0, the full message is kept. A null message
            // becomes the default retry text.
            string error = (index > 0) ? message.Substring(0, index) : (message ?? "An unexpected error has occurred.\nPlease try again.");
            return error;
        }
    }
}
