/*
 * Binds the collapsed SmartPlay info row: an icon, title, subtitle and arrow filled from a
 * SmartPlayInfoItem, with a row click that runs the item's toggle action.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    public class LandingPageCollapsedViewHolder : RecyclerView.ViewHolder
    {
        SmartPlayInfoItem item;
        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        ImageView image => ItemView.FindViewById<ImageView>(Resource.Id.imageView2);
        TextView title => ItemView.FindViewById<TextView>(Resource.Id.textView2);
        TextView subtitle => ItemView.FindViewById<TextView>(Resource.Id.textView3);
        ImageView imageExpand => ItemView.FindViewById<ImageView>(Resource.Id.imageView4);

        public LandingPageCollapsedViewHolder(View itemView) : base(itemView)
        {
            // Attached once per holder, and reads item at click time, so after recycling it acts
            // on the latest bound item. Before the first bind it does nothing.
            ItemView.Click += (object e, EventArgs l) =>
            {
                item?.ToggleCollapsedAction?.Invoke();
            };
        }

        public void SetUi(SmartPlayInfoItem smartPlayInfoItem)
        {
            item = smartPlayInfoItem;
            image.SetImageResource(Resource.Drawable.ic_smart_play_small);
            // Unlike the click handler, SetUi needs a non-null item.
            title.Text = item.MainTitle;
            subtitle.Text = item.SubTitle;
            imageExpand.SetImageResource(Resource.Drawable.ic_right_arrow);
        }
    }
}
