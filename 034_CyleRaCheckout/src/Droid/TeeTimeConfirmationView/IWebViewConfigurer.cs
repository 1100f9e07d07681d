/*
 * Declares one method that takes an Android WebView to set it up.
 */
using Android.Webkit;

namespace CyleRa.Checkout.Droid.TeeTimeConfirmationView
{
    public interface IWebViewConfigurer
    {
        void ConfigureWebView(WebView webView);
    }
}
