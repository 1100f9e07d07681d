using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for a section header with an optional action text on its right.
    /// </summary>
    public class LandingPageHeaderViewHolder : RecyclerView.ViewHolder
    {
        LandingPageHeaderItem item;
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.time_header_text);
        TextView action => ItemView.FindViewById<TextView>(Resource.Id.button);

        public LandingPageHeaderViewHolder(View itemView) : base(itemView)
        {
            action.Click += (object e, EventArgs l) =>
            {
                item?.TouchLandingPageItem();
            };
        }

        public void SetUi(LandingPageHeaderItem landingPageHeaderItem)
        {
            item = landingPageHeaderItem;
            title.Text = item.Title;
            action.Text = item.ActionText;
            action.Visibility = string.IsNullOrEmpty(item.ActionText) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
