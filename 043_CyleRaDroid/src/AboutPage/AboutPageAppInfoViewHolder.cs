/*
 * Keeps the About page's app-info row version text view, looked up once when the holder is created
 * so it can be filled without another lookup.
 */
using Android.Views;
using Android.Widget;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.Droid;

namespace CyleRa.Droid.AboutPage
{
    public class AboutPageAppInfoViewHolder : BaseViewHolder
    {
        public TextView VersionLabel { get; private set; }
        public AboutPageAppInfoViewHolder(View itemView) : base(itemView)
        {
      
            VersionLabel = itemView.FindViewById<TextView>(Resource.Id.txtUserCyleRaVersion);
        }
    }
}
