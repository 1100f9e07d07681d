using System;
using CyleRa.Business.Services.DeepLinks;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;

namespace CyleRa.Business.Referrals
{
    public interface ILanreDorReferralsViewManager
    {
        void OpenWebPage(ReviewWebRequest request);
        void OnError(Exception ex);
        void OnAuthenticationNeeded(string message, string loginText);
        void IsBusy(bool isBusy);
        void InvokeActionOnUIThread(Action action);
        void ShowVipLanding(VipLandingQuery query);
        void OpenFAQWebsite(string url);
    }
}
