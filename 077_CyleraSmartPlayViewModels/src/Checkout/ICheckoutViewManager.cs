/*
 * Contract the checkout screen implements. It exposes order, device and authentication services
 * and two providers for the view model to use. It receives results back: the user profile, the
 * invoice, the chosen payment option and the delivery options. It also handles requests to show
 * payment management, confirmation, empty-order handling, errors, session expiry and the
 * delivery-info sheet.
 */
using System;

using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.Devices;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.Checkout.Data;

using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Smart.Play.Model.Providers;

namespace Cylera.Smart.Play.ViewModels.Checkout
{
    public interface ICheckoutViewManager : IBaseSmartPlayViewManager
    {
        ISmartPlayOrderService OrderService { get; }

        ISmartPlayDevicesService DevicesService { get; }

        IAuthenticationService AuthenticationService { get; }

        IGnGeneralProvider GnGeneralProvider { get; }

        IGnPaymentProvider GnPaymentProvider { get; }

        void ShowPaymentManager();

        void OnUserProfileResult(UserProfile userProfile);

        void OnInvoiceResult(Invoice invoice);

        void OnPaymentOptionResult(PaymentOptionItem paymentOption);
        
        void SelectItem(string productId);

        void OrderIsEmptyAction();

        void ShowConfirmationView(string orderId, long facilityId);

        void ShowError(Exception e, string message);

        void ShowSessionExpiredMessage();
        
        /// <summary>
        /// Receives the chooser model, whose button methods call the callbacks set by its creator.
        /// </summary>
        void SetupDeliveryOptions(DeliveryOptionsInfo deliveryOptions);

        void DeliveryOptionSelected(DeliveryMethod deliveryOption);

        void ShowDeliveryInfoBottomSheet(string deliveryOptionBottomSheetTitle, string deliveryOptionBottomSheetHtml);
    }
}
