/*
 * Forwards a tap on the whole row to OnClick with the holder's adapter position, read at tap time.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace CyleRa.ActivityFeed.Droid.ActivityFeed.Views
{
	public class BaseViewHolder : RecyclerView.ViewHolder
	{
		public Action<int> OnClick;

		public BaseViewHolder(View itemView) : base(itemView)
		{
			itemView.Click += (sender, e) =>
			{
				OnClick?.Invoke(AdapterPosition);
			};
		}
	}
}
