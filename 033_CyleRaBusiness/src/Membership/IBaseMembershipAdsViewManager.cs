using System;
using CyleRa.Business.Common.WebView.Managers;

namespace CyleRa.Business.Membership
{
    /// <summary>
    /// The membership offer pop-up, shown in a web view.
    /// </summary>
    public interface IBaseMembershipAdsViewManager
    {
        GnWebViewManager WebViewManager { get; }

        void ExecuteActionOnUiThread(Action action);
        void IsBusy(bool isBusy);
        void OnErrorDefault(string defaultMessage, Exception ex);
        void DismissPopUp();
    }
}
