/*
 * A wager row whose whole card is tappable. The adapter passes it a LandingRoundItem with
 * GameType.Wager, and SetUi copies the item's text into the labels and stores its Click as the
 * action that the card's click handler runs.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Features.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingViewWagerViewHolder : RecyclerView.ViewHolder
	{
		public TextView DescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.labelDescription);
		public TextView DetailLabel => ItemView.FindViewById<TextView>(Resource.Id.labelDetail);

		public TextView SubdescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.labelPoweredBy);

		public System.Action Action { get; set; }

		public LandingViewWagerViewHolder(View itemView) : base(itemView)
		{
			// The whole card takes the tap; while Action is null a tap does nothing.
			ItemView.Click += ItemViewClick;
		}

		protected void ItemViewClick(object sender, EventArgs e)
		{
			Action?.Invoke();
		}

		/// <summary>
		/// The pools row: its description and detail, and the card's tap runs the item's action.
		/// </summary>
		public void SetUi(LandingRoundItem item)
		{
			Action = item.Click;
			DescriptionLabel.Text = item.Description;
			DetailLabel.Text = item.Detail;
			SubdescriptionLabel.Text = "Powered by";
		}

		/// <summary>
		/// Detaches the card handler; any exception is ignored so base.Dispose still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				ItemView.Click -= ItemViewClick;
			}
			catch
			{ }

			base.Dispose(disposing);
		}
	}
}
