using System;

namespace CyleRa.Compete.WebView.Interfaces
{
    /// <summary>
    /// The platform's web view as the web view manager drives it.
    /// </summary>
    public interface IWebView
    {
        IWebViewDelegate Delegate { get; set; }

        string CurrentUrl { get; }

        void LoadUrlRequest(string url, bool clearCache);

        void ReloadContent();
    }

    /// <summary>
    /// Told by the web view of each navigation and asked whether one may start.
    /// </summary>
    public interface IWebViewDelegate
    {
        bool ShouldStartNavigation(string url);

        void DidStartNavigation(object token);

        void DidFinishNavigation(object token);

        void DidFailNavigation(object token, Exception error);
    }
}
