using System;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// What every VIP account screen shows: the target product, the user and the subscription.
    /// </summary>
    public interface IBaseVipAccountViewManager
    {
        VipProduct TargetVipProduct { get; set; }

        void IsBusy(bool busy);
        void OnError(Exception error);
        void OnUserProfileReceived(UserProfile userProfile);
        void OnProductSubscriptionReceived(ProductSubscription productSubscription);
    }

    /// <summary>
    /// A VIP account screen that also shows the payment option.
    /// </summary>
    public interface IBaseVipAccountPaymentViewManager : IBaseVipAccountViewManager
    {
        void OnPaymentOptionReceived(CyleRa.Checkout.Model.PayOption.CreditCardPaymentOption paymentOption);
    }

    /// <summary>
    /// A screen whose target product is replaced by the plan the user already holds.
    /// </summary>
    public interface IBaseAutoVipProductSelectViewManager
    {
        VipProduct TargetVipProduct { get; set; }
    }
}
