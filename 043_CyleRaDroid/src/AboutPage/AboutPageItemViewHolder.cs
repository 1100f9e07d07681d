/*
 * Keeps an About page list row's text view, found by the platform's standard Text1 id, so binding
 * needs no further lookup.
 */
using Android.Views;
using Android.Widget;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Views;
using CyleRa.Droid;

namespace CyleRa.Droid.AboutPage
{
    public class AboutPageItemViewHolder:BaseViewHolder
    {
        public TextView TextLabel { get; private set; }
       
        public AboutPageItemViewHolder(View itemView) : base(itemView)
        {
            TextLabel = itemView.FindViewById<TextView>(Android.Resource.Id.Text1);
        }
    }
}
