/*
 * Declares a platform web view and its delegate: the view loads URLs or HTML, reloads and runs
 * UI-thread work, while the delegate approves URLs and hears navigation start, finish and failure,
 * each reported with an opaque token object.
 */
using System;

namespace CyleRa.Business.Common.WebView
{
    public interface IWebView
    {
        IWebViewDelegate Delegate
        {
            get;
            set;
        }

        void Initialize();

        string CurrentUrl
        {
            get;
        }

        void LoadUrlRequest(string url, bool clearCache);

        void DisplayHTMLPage(string html, string baseUrl = null);

        void ReloadContent();

        void RunOnUiThread(Action action);
    }

    public interface IWebViewDelegate
    {
        bool ShouldLoadUrlRequest(string url);

        bool ShouldStartNavigation(string url);

        void DidStartNavigation(object token);

        void DidFinishNavigation(object token);

        void DidFailNavigation(object token, Exception error);
    }
}
