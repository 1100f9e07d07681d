/*
 * A card row that shows either a downloaded ad image or the built-in round-setup image, and runs
 * the bound item's action when the image is tapped. Both SetUI overloads hide the card, record the
 * bound item, set the image and action, then show the card again. The recorded item lets a late
 * image download check whether the holder still shows the item it was started for.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay;
using CyleRa.Compete.Navigation.Models;

using CyleRa.Compete.Features.CoursePlay.Models;
using AndroidX.CardView.Widget;
using Android.Graphics;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingViewAdViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Looked up on every access, not cached.
		/// </summary>
		public CardView AdView => ItemView.FindViewById<CardView>(Resource.Id.cardViewAd);
		public ImageView CardImage => ItemView.FindViewById<ImageView>(Resource.Id.imageViewWhyUseCaddie);
		public System.Action Action { get; set; }

		/// <summary>
		/// Compared by reference in the download callback. The StartRoundItem overload sets it too,
		/// so a download still pending for an earlier ad is dropped.
		/// </summary>
		object boundItem;

		public LandingViewAdViewHolder(View itemView) : base(itemView)
		{
			// Only the image is tappable; a tap with no Action set does nothing.
			CardImage.Click += ItemViewClick;

			AdView.Visibility = ViewStates.Gone;
			CardImage.Visibility = ViewStates.Gone;
		}

		protected void ItemViewClick(object sender, EventArgs e)
		{
			Action?.Invoke();
		}

		public void SetUI(LandingAdItem item)
		{
			AdView.Visibility = ViewStates.Gone;
			CardImage.Visibility = ViewStates.Gone;

			Action = item.Click;
			boundItem = item;

			// Downloads off the UI thread and sets the bitmap back on it, unless the holder was
			// bound to another item meanwhile. If no bitmap comes back, the image view keeps
			// whatever a recycled holder showed before.
			UrlUtil.LoadImageBitmapInto(CardImage, item.AdConfig.Url, () => boundItem == item);

			AdView.Visibility = ViewStates.Visible;
			CardImage.Visibility = ViewStates.Visible;
			CardImage.Invalidate();
		}

		public void SetUI(StartRoundItem item)
		{
			AdView.Visibility = ViewStates.Gone;
			CardImage.Visibility = ViewStates.Gone;

			boundItem = item;
			CardImage.SetImageResource(Resource.Drawable.SetupYourRound);
			// 180 dip is turned into pixels for this screen. Only this overload sets a maximum
			// height, so a holder rebound to an ad keeps this cap.
			var maxheight = GraphicsUtil.DipToPx(180);
			CardImage.SetMaxHeight(maxheight);
			Action = item.Click;

			AdView.Visibility = ViewStates.Visible;
			CardImage.Visibility = ViewStates.Visible;
			CardImage.Invalidate();
		}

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
