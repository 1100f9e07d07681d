/*
 * Footer row holder with one text label, cleared at construction so only the adapter's bind sets
 * its text.
 */
using Android.Views;
using Android.Widget;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Views
{
	public class ActivityFeedFooterViewHolder : BaseViewHolder
	{
		public TextView TextLabel { get; protected set; }

		public ActivityFeedFooterViewHolder(View view) : base(view)
		{
			TextLabel = view.FindViewById<TextView>(Resource.Id.textLabel);
			TextLabel.Text = null;
		}
	}
}
