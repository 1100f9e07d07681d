/*
 * Runs the consent script in a web view, prefixed with javascript:, when the view is present and
 * the script is not blank.
 */
using Android.Webkit;
using CyleRa.Business.Common.WebView.SolviTro;

namespace CyleRa.Droid.Util
{
    public static class WebViewUtil
    {
        public static void EvaluateSolviTroScript(this WebView webView)
        {
            if (webView != null)
            {
                var oTExternalConsent = new OTExternalConsent();
                oTExternalConsent.Initialize();
                var script = oTExternalConsent.GetJSConsentForWebview();
                if (!string.IsNullOrWhiteSpace(script))
                {
                    // A null callback discards the script's result.
                    webView.EvaluateJavascript("javascript:" + script, null);
                }
            }

        }
    }
}
