using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Webkit;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Service;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// Told when the card verification page (Strong Customer Authentication) hands back the staged
    /// reservation id, or is closed without one.
    /// </summary>
    public interface ISCAStageIdFound
    {
        void SCAStageIdFound(string stageId);
        void SCADoneTapped();
    }

    /// <summary>
    /// A web page inside the checkout (membership terms, FAQ, card verification). When a listener
    /// is given, a page that returns to the SCA return URL with the staged reservation id reports
    /// the id, and the Done action reports that verification was left.
    /// </summary>
    public class VipWebViewFragment : Fragment
    {
        protected string Url { get; set; }
        protected ISCAStageIdFound Listener { get; set; }

        public static VipWebViewFragment NewInstance(string url, ISCAStageIdFound listener)
        {
            return new VipWebViewFragment { Url = url, Listener = listener };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_vip_web_view, container, false);
            var webView = view.FindViewById<WebView>(Resource.Id.vip_web_view);
            webView.SetWebViewClient(new StageIdWebViewClient(this));
            webView.LoadUrl(Url);

            var done = view.FindViewById<View>(Resource.Id.vip_web_view_done);
            done.Visibility = Listener == null ? ViewStates.Gone : ViewStates.Visible;
            done.Click += (sender, e) => Listener?.SCADoneTapped();
            return view;
        }

        /// <summary>
        /// The staged reservation id in a URL back at the SCA return host, or null.
        /// </summary>
        public static string GetStageId(string url)
        {
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out var uri)
                || !uri.Host.EndsWith(TeeTimeCheckoutFlowResource.SCAReturnUrl, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return uri.Query.TrimStart('?').Split('&')
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .Where(pair => pair.Length == 2 && pair[0] == TeeTimeCheckoutFlowResource.SCAStageIdKey)
                .Select(pair => Uri.UnescapeDataString(pair[1]))
                .FirstOrDefault();
        }

        class StageIdWebViewClient : WebViewClient
        {
            readonly VipWebViewFragment fragment;

            public StageIdWebViewClient(VipWebViewFragment fragment)
            {
                this.fragment = fragment;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                var stageId = fragment.Listener == null ? null : GetStageId(url);
                if (stageId == null)
                {
                    return false;
                }

                fragment.Listener.SCAStageIdFound(stageId);
                return true;
            }
        }
    }
}
