/*
 * Binds a stats section header: a title, an optional action button whose taps go to the currently
 * bound item, and a top spacer shown only when topGap is true.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using System;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats
{
    public class StatsSectionHeaderViewHolder : RecyclerView.ViewHolder
    {
        private StatsItemSectionHeader item;

        private TextView title;
        private Button rightBtn;
        private View topMargin;

        public StatsSectionHeaderViewHolder(View itemView) : base(itemView)
        {
            title = itemView.FindViewById<TextView>(Resource.Id.titleLabel);
            rightBtn = itemView.FindViewById<Button>(Resource.Id.btnAction);
            topMargin = itemView.FindViewById<View>(Resource.Id.topMargin);
        }

        public virtual void SetUi(StatsItemSectionHeader item, bool topGap)
        {
            var firstInit = this.item == null;

            this.item = item;

            // The click handler is attached only on the first bind. Later binds just swap item,
            // and OnItemClick reads that field, so taps reach whichever item is bound now without
            // stacking handlers.
            if (firstInit)
            {
                rightBtn.Click += OnItemClick;
            }

            title.Text = item.Title;

            // Invisible keeps the button's space, so the title layout does not shift when the
            // button is hidden.
            rightBtn.Visibility = item.IsActionButtonActive ? ViewStates.Visible : ViewStates.Invisible;

            if (item.IsActionButtonActive)
            {
                rightBtn.Text = item.ActionTitle;
            }

            topMargin.Visibility = topGap ? ViewStates.Visible : ViewStates.Gone;
        }

        protected virtual void OnItemClick(object sender, EventArgs e)
        {
            this.item?.TriggerOnClick();
        }
    }
}
