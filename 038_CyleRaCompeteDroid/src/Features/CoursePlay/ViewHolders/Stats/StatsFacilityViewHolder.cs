/*
 * Binds a facility stats row. Its views are looked up once in the constructor, and each SetUi
 * keeps the row and shows its title.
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
    public class StatsFacilityViewHolder : RecyclerView.ViewHolder
    {
        private StatsItemFacilityRow item;
        private TextView title;
        private TextView subtitle;

        public StatsFacilityViewHolder(View itemView) : base(itemView)
        {
            title = itemView.FindViewById<TextView>(Resource.Id._title);
            subtitle = itemView.FindViewById<TextView>(Resource.Id._subtitle);
        }

        /// <summary>
        /// item must not be null, because its Title is read directly.
        /// </summary>
        public virtual void SetUi(StatsItemFacilityRow item)
        {
            this.item = item;

            title.Text = item.Title;
        }
    }
}
