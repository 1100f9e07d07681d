/*
 * Result row that holds a WebView for announcement content, given a WebChromeClient when the
 * holder is created; the clickable part is handled by the base holder.
 */
using Android.Views;
using Android.Webkit;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public class AnnouncementViewHolder : BaseResultViewHolder
    {
        public WebView WebView { get; private set; }

        public AnnouncementViewHolder(View itemView, int selectableId) : base(itemView, selectableId)
        {
            WebView = itemView.FindViewById<WebView>(Resource.Id.announcement_webview);
            WebView.SetWebChromeClient(new WebChromeClient());
        }
    }
}
