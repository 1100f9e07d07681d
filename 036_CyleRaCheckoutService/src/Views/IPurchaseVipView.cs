/*
 * VIP purchase view with description and more text, an image per VipProductType, and events for
 * action press and purchase toggle.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Checkout.VIP;

namespace CyleRa.Checkout.Service.Views
{
    public interface IPurchaseVipView
    {
        event EventHandler<StringEventArgs> OnActionPress;
        event EventHandler<BoolEventArgs> OnPurchaseToggle;

        string Description { set; }
        string MoreText { set; }

        void SetImage(VipProductType productType);
    }
}
