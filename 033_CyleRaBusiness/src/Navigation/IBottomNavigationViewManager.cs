using System;
using System.Collections.Generic;
using CyleRa.Business.Features;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Checkout.VIP;

namespace CyleRa.Business.Navigation
{
    /// <summary>
    /// The screen that holds the bottom tab bar: its tabs and badge, the features, log-in, app
    /// entry, ad overlay and VIP pop-up it shows, and the deep links it opens.
    /// </summary>
    public interface IBottomNavigationViewManager
    {
        IDeepLinkViewManager DeepLinkViewManager { get; }

        void ExecuteActionOnUiThread(Action action);

        void RefreshBottomNavigationItems(IEnumerable<GnFeatureItemBase> items);

        void ActivateTab(FeatureActivationEventArg featureActivation);

        void ShowFeature(GnFeatureItemBase featureItem);

        void OnNotificationCountRefreshed(int count);

        void ShowLoginView();

        void ShowAppEntry();

        void AppEntryNotShowed();

        void ShowAdOverlay();

        void ShowVipPopUp(VipProductType productType);
    }
}
