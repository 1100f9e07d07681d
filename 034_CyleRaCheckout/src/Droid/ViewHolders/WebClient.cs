/*
 * Drives a WebView that hosts an optional product offer during checkout. After each page load it
 * injects a JavaScript callback that reports the page checkbox state to native code. When the
 * product was chosen earlier or is being purchased, it also clicks the page's add control, at most
 * once per instance as tracked by selectedState. User-initiated main-frame links are opened
 * outside the WebView, and load or HTTP errors flag the shared VipProductCheckoutData and notify
 * its IsPurchasingSideCart callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Widget;
using CyleRa.Checkout.Service.Model;
using Activity = Android.App.Activity;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class WebClient : WebViewClient
    {
        protected VipProductCheckoutData productData;
        protected Activity context;
        public Boolean isPurchasingVip;
        /// <summary>
        /// Set once the add control has been clicked, so later click runs skip it. Nothing in this
        /// class resets it.
        /// </summary>
        public Boolean selectedState;

        public WebClient(Activity context, VipProductCheckoutData productData, Boolean isPurchasingVip)
        {
            this.context = context;
            this.productData = productData;
            this.isPurchasingVip = isPurchasingVip;
        }

        public void RunScript(WebView view, Boolean runClick = false)
        {
            Debug.WriteLine(String.Format("[VIP] PurchaseVipViewHolder - RunScripts - vipOn: {0} | runClick: {1} | state: {2}", isPurchasingVip, runClick, selectedState));
            var scripts = new List<string>();
            // With runClick true, only the click on the add element is queued, and at most once.
            // With runClick false, only the page callback is defined.
            if (runClick)
            {
                if (!selectedState)
                {
                    selectedState = true;
                    scripts.Add("document.querySelector('#AddVIP').click();");
                }
            }
            else
            {
                // The current isPurchasingVip is baked into the script as a literal; for example,
                // true gives "if (!isChecked && true)", so the callback returns false when
                // unchecking during a purchase. A later change to the field has no effect until
                // the script is injected again.
                scripts.Add("function nativeMobileSideCartOnChange(isChecked) {native.OnJavascriptCall(isChecked);" +
                    $"if (!isChecked && {isPurchasingVip.ToString().ToLowerInvariant()}) " +
                    "{ return false;} else{return true;}}");
            }

            foreach (var script in scripts)
                context.RunOnUiThread(() =>
                {
                    view.EvaluateJavascript(script, null);
                });
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            // Only user taps that navigate the main frame leave the app for an external viewer.
            // Redirects and subframe loads stay in the WebView.
            if (request.HasGesture && request.IsForMainFrame)
            {
                var intent = new Intent(Intent.ActionView, request.Url);
                context.StartActivity(intent);

                return true;
            }
            else
            {
                return base.ShouldOverrideUrlLoading(view, request);
            }
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            RunScript(view);

            // The callback script is queued before the click script, so it is defined in the page
            // first.
            if (productData.InterstitialSelected || isPurchasingVip)
            {
                // Clearing the flag means a later reload auto-clicks again only when
                // isPurchasingVip is true, and even then only if selectedState is still false.
                productData.InterstitialSelected = false;
                RunScript(view, true);
            }

            view.ScrollTo(0, 0);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            base.OnReceivedError(view, request, error);
            // Both error callbacks mark the load as failed and then invoke IsPurchasingSideCart
            // with null.
            productData.DidPurchasingSideCartFailToLoad = true;
            productData.IsPurchasingSideCart?.Invoke(null);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            base.OnReceivedHttpError(view, request, errorResponse);
            productData.DidPurchasingSideCartFailToLoad = true;
            productData?.IsPurchasingSideCart?.Invoke(null);
        }
    }
}
