/*
 * WebView client that shows the owner's busy spinner while a page loads, switching it on when a
 * page starts and off when it finishes.
 */
using Android.Graphics;
using Android.Webkit;
using CyleRa.Business.Common;
using CyleRa.Droid.Common.WebView;

namespace CyleRa.Droid.Rewards.Fragments
{
    public class WebClient : SolviTroCustomClient
    {
        protected IBusySpinnerOwner handler;

        public WebClient(IBusySpinnerOwner handler)
        {
            this.handler = handler;
        }

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);

            // The owner is optional; with a null handler the page loads without any spinner
            // change.
            handler?.IsBusy(true);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            base.OnPageFinished(view, url);

            handler?.IsBusy(false);
        }
    }
}
