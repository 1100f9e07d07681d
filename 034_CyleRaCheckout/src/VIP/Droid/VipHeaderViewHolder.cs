/*
 * Holds the title and subtitle text views of a section header. Both are blanked, with the subtitle
 * hidden, when the holder is created and again each time it is recycled. The confirmation adapter
 * sets only the title, so the subtitle stays hidden there.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipHeaderViewHolder : BaseVipViewHolder
    {
        public TextView TitleLabel { get; private set; }
        public TextView SubtitleLabel { get; private set; }

        public VipHeaderViewHolder(View itemView) : base(itemView)
        {
            TitleLabel = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            SubtitleLabel = itemView.FindViewById<TextView>(Resource.Id.subtitleTextView);

            ResetUi();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();

            ResetUi();
        }

        /// <summary>
        /// Shared by the constructor and PrepareForReuse, so new and reused holders start in the
        /// same empty state.
        /// </summary>
        void ResetUi()
        {
            TitleLabel.Text = null;
            SubtitleLabel.Text = null;

            SubtitleLabel.Visibility = ViewStates.Gone;
        }
    }
}
