/*
 * Android web view model that reports two specific connection-error messages and stops loading,
 * instead of passing them to the inherited error handling.
 */
using System;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.WebView.Managers;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.WebView
{
    public class DroidWebViewViewModel : CyleRa.Compete.Base.ViewModels.WebViewViewModel
    {
        public DroidWebViewViewModel(IWebViewViewManager webViewViewManager, CyleRa.Compete.WebView.Managers.WebViewManager webViewManager) : base(webViewViewManager, webViewManager)
        {}

        public override void HandleError(Exception error) 
        {
            // Case-insensitive substring match on the message, so null errors and null messages
            // both fall through to the base handler.
            if (error?.Message?.Contains("ERR_CONNECTION_RESET", StringComparison.InvariantCultureIgnoreCase) == true || error?.Message?.Contains("ERR_BLOCKED_BY_ORB", StringComparison.InvariantCultureIgnoreCase) == true)
            {
                ReportingUtil.ReportException(error, "Android Web View Issue");
                // Loading is cleared here because base.HandleError is skipped for these errors.
                IsLoading = false;
                return;
            }
            base.HandleError(error);
        }
    }
}
