using System;
using System.Diagnostics;
using System.Text;
using Android.App;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Webkit;
using CyleRa.Checkout.Service.Model;
using Java.Interop;
using Cylera.Mobile.TeetimeResult.Droid;
using Activity = Android.App.Activity;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PurchaseVipViewHolder : RecyclerView.ViewHolder, ICustomJavaScriptHandler
    {
        protected WebView Webview => ItemView.FindViewById<WebView>(Resource.Id.sidecart_webView);

        protected WebClient client;
        protected bool initLoadRan;
        protected bool loadingFinished;

        protected VipProductCheckoutData vipProductData;
        protected Activity context;

        public PurchaseVipViewHolder(View view) : base(view)
        {
        }

        public void LoadUrl(VipProductCheckoutData vipProductData, bool isPurchasingVip, bool isReloadingSideCart, Activity context)
        {
            Debug.WriteLine($"[VIP] PurchaseVipViewHolder - LoadUrl - InitLoad: {initLoadRan} | VipOn: {isPurchasingVip} | ReloadingSideCart: {isReloadingSideCart} | InterstitialSelected: {vipProductData.InterstitialSelected}");

            if (!initLoadRan && vipProductData.SideCartWebRequest != null)
            {
                this.vipProductData = vipProductData;
                this.context = context;
                SetWebview();

                var sidecart = vipProductData.SideCartWebRequest;
                client = new WebClient(context, vipProductData, isPurchasingVip);
                Webview.SetWebViewClient(client);
                var url = sidecart.WebUrl;
                var data = sidecart.Body;
                var postData = Encoding.UTF8.GetBytes(data);

                Webview.PostUrl(url, postData);
                initLoadRan = true;
            }

            if (isReloadingSideCart && !isPurchasingVip)
            {
                loadingFinished = false;
                Webview.Reload();
            }

            client.isPurchasingVip = isPurchasingVip;
        }

        protected virtual void SetWebview()
        {
            Webview.Settings.JavaScriptEnabled = true;
            Webview.AddJavascriptInterface(new CustomJavascriptHandler(this), "native");
            Webview.Settings.BuiltInZoomControls = false;
            Webview.VerticalScrollBarEnabled = false;
            Webview.HorizontalScrollBarEnabled = false;
            Webview.Settings.MixedContentMode = MixedContentHandling.CompatibilityMode;
            Webview.SetWebChromeClient(new WebChromeClient());
            Webview.Settings.LoadsImagesAutomatically = true;
            Webview.Settings.AllowContentAccess = true;
            Webview.Settings.AllowFileAccess = false;
#if DEBUG
            WebView.SetWebContentsDebuggingEnabled(true);
#endif
            Webview.Settings.DomStorageEnabled = true;
            Webview.Settings.SetAppCacheEnabled(false);
            Webview.Settings.MediaPlaybackRequiresUserGesture = false;
            Webview.Settings.CacheMode = CacheModes.NoCache;
        }

        public virtual void OnJavascriptCall(string key)
        {
            var vipOn = key.Equals("true");
            Debug.WriteLine($"[VIP] PurchaseVipViewHolder - OnJavascriptCall: {vipOn} | vipOn: {client.isPurchasingVip}");
            if (client.isPurchasingVip == vipOn) return;
            client.selectedState = vipOn;
            vipProductData?.IsPurchasingSideCart?.Invoke(vipOn);
        }
    }
}
