/*
 * Holds the header's container and title views for QuickLinksAdapter to size and fill.
 * PrepareForReuse adds nothing beyond the base, so binding sets every shown value each time.
 */
using Android.Views;
using Android.Widget;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinkHeaderViewHolder : BaseViewHolder
    {
        public RelativeLayout Container { get; private set; }
        public TextView TitleLabel { get; private set; }

        public QuickLinkHeaderViewHolder(View itemView) : base(itemView)
        {
            this.Container = itemView.FindViewById<RelativeLayout>(Resource.Id.container);
            this.TitleLabel = itemView.FindViewById<TextView>(Resource.Id.titleTextView);

            this.PrepareForReuse();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();
        }
    }
}
