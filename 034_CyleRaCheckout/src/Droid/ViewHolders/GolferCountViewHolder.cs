/*
 * Caches the row's title, subtitle and golfer-count segmented control for the adapter to fill and
 * wire.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Droid.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class GolferCountViewHolder : RecyclerView.ViewHolder
    {
        public readonly TextView TextView;
        public readonly TextView SubTextView;
        public readonly SegmentedGroup GolferCountSegmentControl;

        public GolferCountViewHolder(View view) : base(view)
        {
            // Uses the framework's Text1 id, not an app resource id, so the layout must give its
            // title that id.
            TextView = view.FindViewById<TextView>(Android.Resource.Id.Text1);
            SubTextView = view.FindViewById<TextView>(Resource.Id.golferCountSubtext);
            GolferCountSegmentControl = view.FindViewById<SegmentedGroup>(Resource.Id.golfer_count_group);
        }
    }
}
