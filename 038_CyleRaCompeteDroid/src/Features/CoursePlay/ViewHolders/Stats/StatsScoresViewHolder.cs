/*
 * Binds a row of colored score badges. Each SetUi call empties the row layout and inflates one
 * child per item, showing the item's text value on a round drawable tinted with the item's color,
 * together with its label.
 */
using Android.Content.Res;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using Xamarin.Essentials;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats
{
    public class StatsScoresViewHolder : RecyclerView.ViewHolder
    {
        protected StatsItemScoresPercRow item;

        protected LinearLayout BaseLayout => ItemView as LinearLayout;

        public StatsScoresViewHolder(Android.Views.View itemView) : base(itemView)
        {

        }

        public virtual void SetUi(StatsItemScoresPercRow item)
        {
            this.item = item;
            // Holders are recycled, so children from the previous bind are removed first.
            this.BaseLayout.RemoveAllViews();

            foreach (var i in item.Items)
            {
                var rowRes = Resource.Layout.RowStatsPercItem;
                // Inflating with a null parent drops the XML root's layout params, so they are set
                // by hand below.
                var row = Android.Views.LayoutInflater.From(ItemView.Context).Inflate(rowRes, null);
                // A weight of 1 on every child splits the row's space equally; four items each get
                // a quarter.
                var lp = new LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent, 1f);
                row.LayoutParameters = lp;

                var ValueLabel = row.FindViewById<TextView>(Resource.Id.valueLabel);
                var TitleLabel = row.FindViewById<TextView>(Resource.Id.titleLabel);

                ValueLabel.Text = i.TextValue;
                ValueLabel.Background = ContextCompat.GetDrawable(this.ItemView.Context, Resource.Drawable.stats_sc_round_shape);
                ValueLabel.BackgroundTintList = ColorStateList.ValueOf(i.Color.ToPlatformColor());
                TitleLabel.Text = i.Label;

                this.BaseLayout.AddView(row);
            }
        }
    }
}
