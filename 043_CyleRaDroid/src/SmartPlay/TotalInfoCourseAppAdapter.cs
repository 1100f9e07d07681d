using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Smart.Play.ViewModels.Checkout.Data;
using System.Collections.Generic;

namespace CyleRa.Droid.SmartPlay
{
    /// <summary>
    /// Totals list that highlights the row titled "Total".
    /// </summary>
    public class TotalInfoCourseAppAdapter : TotalInfoAdapter
    {

        public TotalInfoCourseAppAdapter(IList<TotalInfoItem> items) : base(items)
        {
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            var itemHolder = holder as TotalInfoViewHolder;
            var layout = itemHolder.ItemView;

            TextView title = layout.FindViewById<TextView>(Resource.Id.total_info_title);
            TextView value = layout.FindViewById<TextView>(Resource.Id.total_info_value);

            // Matches the exact English text, so a localized or differently cased title is not
            // highlighted.
            if (title.Text == "Total")
            {
                // Holders are reused, so a recycled "Total" row keeps this style unless the base
                // bind resets it.
                TextViewStyles.SetPrimaryStyleNoButtons(title);
                TextViewStyles.SetPrimaryStyleNoButtons(value);
            }
        }
    }
}
