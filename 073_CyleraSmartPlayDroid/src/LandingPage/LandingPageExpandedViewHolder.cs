using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    /// <summary>
    /// Holder for the expanded info row: the collapsed row's texts plus the description. Tapping
    /// the row asks the item to collapse again.
    /// </summary>
    public class LandingPageExpandedViewHolder : RecyclerView.ViewHolder
    {
        SmartPlayInfoItem item;
        ImageView image => ItemView.FindViewById<ImageView>(Resource.Id.imageView2);
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.textView2);
        TextView subtitle => ItemView.FindViewById<TextView>(Resource.Id.textView3);
        TextView description => ItemView.FindViewById<TextView>(Resource.Id.description);

        public LandingPageExpandedViewHolder(View itemView) : base(itemView)
        {
            ItemView.Click += (object e, EventArgs l) =>
            {
                item?.ToggleCollapsedAction?.Invoke();
            };
        }

        public void SetUi(SmartPlayInfoItem smartPlayInfoItem)
        {
            item = smartPlayInfoItem;
            image.SetImageResource(Resource.Drawable.ic_smart_play_small);
            title.Text = item.MainTitle;
            subtitle.Text = item.SubTitle;
            description.Text = item.Description;
        }
    }
}
