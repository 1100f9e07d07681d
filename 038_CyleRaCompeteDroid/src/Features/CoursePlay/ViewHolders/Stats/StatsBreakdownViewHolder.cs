/*
 * Draws a breakdown card: a title, a top-to-bottom gradient background made from the row's two
 * colours, and one inflated cell per stat showing its label and value. Each bind rebuilds the
 * cells from scratch.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using Xamarin.Essentials;
using swCL = AndroidX.ConstraintLayout.Widget.ConstraintLayout;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats
{
    public class StatsBreakdownViewHolder : RecyclerView.ViewHolder
    {
        private TextView title;
        private swCL cardLayout;
        private LinearLayout statsLayout;
        private StatsItemBreakdownRow item;

        public StatsBreakdownViewHolder(View itemView) : base(itemView)
        {
            cardLayout = itemView.FindViewById<swCL>(Resource.Id._cardLayout);
            title = itemView.FindViewById<TextView>(Resource.Id._title);
            statsLayout = itemView.FindViewById<LinearLayout>(Resource.Id._statsLayout);
        }

        public virtual void SetUI(StatsItemBreakdownRow item)
        {
            this.item = item;

            title.Text = item.Title;

            // ToPlatformColor turns the model colours into Android colours, which convert to the
            // int array that GradientDrawable takes.
            var topColor = item.GradientColor1.ToPlatformColor();
            var bottomColor = item.GradientColor2.ToPlatformColor();

            var gd = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { topColor, bottomColor });

            cardLayout.Background = gd;

            // Clears the cells from an earlier bind; without this, a recycled holder would keep
            // the old stats and add the new ones after them.
            statsLayout.RemoveAllViews();

            foreach (var stat in item.Items)
            {
                var cellId = Resource.Layout.stats_cell;
                var cellView = LayoutInflater.From(ItemView.Context).Inflate(cellId, null);

                var lblTitle = cellView.FindViewById<TextView>(Resource.Id._title);
                lblTitle.Text = stat.Label;

                var lblValue = cellView.FindViewById<TextView>(Resource.Id._valueLabel);
                lblValue.Text = stat.TextValue;

                // With three or more stats, each cell gets weight 1 and shares the layout equally,
                // so 3 stats take a third each. With one or two stats, cells keep the default
                // parameters that AddView gives them.
                if (item.Items.Count > 2)
                {
                    var layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, 1f);
                    cellView.LayoutParameters = layoutParams;
                }

                statsLayout.AddView(cellView);
            }
        }
    }
}
