/*
 * Before each page load starts, a new OTExternalConsent is initialized. Its consent script, if not
 * blank, is evaluated in the page, and then the base handler runs.
 */
using Android.Graphics;
using Android.Webkit;
using CyleRa.Business.Common.WebView.SolviTro;

namespace CyleRa.Droid.Common.WebView
{
    public class SolviTroCustomClient : WebViewClient
    {
        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            var consent = new OTExternalConsent();
            consent.Initialize();
            string crJSCode = consent.GetJSConsentForWebview();
            if (!string.IsNullOrWhiteSpace(crJSCode))
                view.EvaluateJavascript("javascript:"+crJSCode, null);
            base.OnPageStarted(view, url, favicon);
        }
    }
}
