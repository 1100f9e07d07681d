/*
 * Lists score averages as a row of cards, with one inflated cell per stat showing its label and
 * value. Each SetUi clears the old cells first, so a recycled holder does not stack stats. Every
 * cell gets weight 1, so n stats share the space in n equal parts.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats
{
    public class StatsScoreAverageViewHolder : RecyclerView.ViewHolder
    {
        private StatsItemScoreAverageRow item;
        private LinearLayout statLayout;

        public StatsScoreAverageViewHolder(View itemView) : base(itemView)
        {
            statLayout = itemView.FindViewById<LinearLayout>(Resource.Id._statsList);
        }

        public virtual void SetUi(StatsItemScoreAverageRow item)
        {
            this.item = item;

            statLayout.RemoveAllViews();

            foreach (var stat in item.Items)
            {
                var cellId = Resource.Layout.stats_average_cell;
                var cellView = LayoutInflater.From(ItemView.Context).Inflate(cellId, null);
                var title = cellView.FindViewById<TextView>(Resource.Id._title);
                title.Text = stat.Label;
                var valueLabel = cellView.FindViewById<TextView>(Resource.Id._valueLabel);
                valueLabel.Text = stat.TextValue;

                var card = cellView.FindViewById<AndroidX.CardView.Widget.CardView>(Resource.Id._cardLayout);
                // The shadow colour setters exist only from Android API level 28. Any exception
                // they raise is swallowed, so the cell is still sized and added.
                try
                {
                    card.SetOutlineAmbientShadowColor(Color.DarkGray);
                    card.SetOutlineSpotShadowColor(Color.DarkGray);
                }catch { }

                var layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent, 1f);
                cellView.LayoutParameters = layoutParams;

                statLayout.AddView(cellView);
            }
        }
    }
}
