using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using CyleRa.Checkout.Service.Model;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimeResult.Droid;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// The membership pop-up shown over the checkout: the pop-up's own HTML, or a page it links to
    /// when LoadingMainInterstitial is false. The page reports the user's choice by calling
    /// native.OnJavascriptCall with the name of a MembershipPopUpAction, which goes to the pop-up
    /// service; Done counts as dismissing the pop-up.
    /// </summary>
    public class VipInterstitialWebViewFragment : Fragment, ICustomJavaScriptHandler
    {
        protected string Content { get; set; }

        /// <summary>
        /// True while the content is the pop-up's HTML rather than a URL.
        /// </summary>
        public bool LoadingMainInterstitial { get; set; } = true;

        /// <summary>
        /// The checkout's side cart; the pop-up's HTML is loaded against its address, so the
        /// page's relative links resolve there.
        /// </summary>
        public SideCartWebRequest SideCartWebRequest { get; set; }

        public static VipInterstitialWebViewFragment NewInstance(string content)
        {
            return new VipInterstitialWebViewFragment { Content = content };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(CyleRa.Checkout.Droid.Resource.Layout.fragment_vip_web_view, container, false);
            var webView = view.FindViewById<WebView>(CyleRa.Checkout.Droid.Resource.Id.vip_web_view);
            webView.Settings.JavaScriptEnabled = true;
            webView.AddJavascriptInterface(new CyleRa.Checkout.Droid.ViewHolders.CustomJavascriptHandler(this), "native");

            if (LoadingMainInterstitial)
            {
                webView.LoadDataWithBaseURL(SideCartWebRequest?.WebUrl, Content, "text/html", "UTF-8", null);
            }
            else
            {
                webView.LoadUrl(Content);
            }

            var done = view.FindViewById<View>(CyleRa.Checkout.Droid.Resource.Id.vip_web_view_done);
            done.Click += (sender, e) => OnJavascriptCall(nameof(MembershipPopUpAction.DismissByX));
            return view;
        }

        public virtual void OnJavascriptCall(string key)
        {
            if (Enum.TryParse(key, out MembershipPopUpAction action))
            {
                ServiceLocator.Get<IMembershipPopUpService>().OnVipPopUpAction(action);
            }
        }
    }
}
