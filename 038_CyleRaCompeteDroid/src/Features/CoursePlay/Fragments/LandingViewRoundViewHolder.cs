/*
 * A row for a round or competition in progress, with a main action button and an end-round button.
 * The adapter calls SetStyle first, which sets the title from GameTypeUtil and picks the icon,
 * colors and which count and competition views show, by game type. It then fills the labels and
 * assigns RoundAction and EndRoundAction, which the two buttons' click handlers run.
 */
using System;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Features.CoursePlay.Models;
using CyleRa.Mobile.AppTheme.Droid;
using static Android.Views.View;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingViewRoundViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Each view property runs FindViewById on every access.
		/// </summary>
		public TextView RoundTypeLabel => ItemView.FindViewById<TextView>(Resource.Id.roundTitle);
		public TextView CountLabel => ItemView.FindViewById<TextView>(Resource.Id.roundDetail);
		public ImageView CountImage => ItemView.FindViewById<ImageView>(Resource.Id.imageViewCount);
		public TextView SubtitleLabel => ItemView.FindViewById<TextView>(Resource.Id.labelTitle);
		public TextView CompetitionNameLabel => ItemView.FindViewById<TextView>(Resource.Id.compDescription);
		public ImageView GameTypeImage => ItemView.FindViewById<ImageView>(Resource.Id.imageViewRoundType);
		public TextView RoundBtn => ItemView.FindViewById<TextView>(Resource.Id.btnAction);
		public TextView EndRoundBtn => ItemView.FindViewById<TextView>(Resource.Id.btnEndRound);
		/// <summary>
		/// Set on each bind by the adapter; a tap while the matching action is null does nothing.
		/// </summary>
		public System.Action RoundAction { get; set; }
		public System.Action EndRoundAction { get; set; }
		public LandingViewRoundViewHolder(View itemView) : base(itemView)
		{
			RoundBtn.Click += RoundBtnClick;
			EndRoundBtn.Click += EndRoundBtnClick;
		}

		private void EndRoundBtnClick(object sender, EventArgs e)
		{
			EndRoundAction?.Invoke();
		}

		private void RoundBtnClick(object sender, EventArgs e)
		{
			RoundAction?.Invoke();
		}

		public void SetStyle(GameType type)
		{
			RoundTypeLabel.Text = GameTypeUtil.GetName(type);
			// All three optional views are hidden first so a reused holder drops the visibility of
			// its last type. A type not listed below keeps them hidden, and the icon and colors
			// from the previous bind stay.
			CountLabel.Visibility = ViewStates.Gone;
			CountImage.Visibility = ViewStates.Gone;
			CompetitionNameLabel.Visibility = ViewStates.Gone;
			switch (type)
			{
				// Competition shows the count, its icon and the competition name, all in
				// BrandSecondary.
				case GameType.Competition:

					CountLabel.Visibility = ViewStates.Visible;
					CountImage.Visibility = ViewStates.Visible;
					CompetitionNameLabel.Visibility = ViewStates.Visible;
					var drawable = ContextCompat.GetDrawable(ItemView.Context, Resource.Drawable.Competition);
					GameTypeImage.SetImageDrawable(drawable);
					RoundTypeLabel.SetTextColor(DroidColors.BrandSecondary);
					CountLabel.SetTextColor(DroidColors.BrandSecondary);
					CountImage.SetColorFilter(DroidColors.BrandSecondary);
					break;
				// ClubMatch shows the count and its icon but hides the name, in BrandPrimary.
				case GameType.ClubMatch:
					CountLabel.Visibility = ViewStates.Visible;
					CountImage.Visibility = ViewStates.Visible;
					CompetitionNameLabel.Visibility = ViewStates.Gone;
					var drawable2 = ContextCompat.GetDrawable(ItemView.Context, Resource.Drawable.PlayRound);
					GameTypeImage.SetImageDrawable(drawable2);
					RoundTypeLabel.SetTextColor(DroidColors.BrandPrimary);
					CountLabel.SetTextColor(DroidColors.BrandPrimary);
					CountImage.SetColorFilter(DroidColors.BrandPrimary);
					break;

				// Casual hides all three; the colors are still set to BrandPrimary.
				case GameType.Casual:
					CountLabel.Visibility = ViewStates.Gone;
					CountImage.Visibility = ViewStates.Gone;
					CompetitionNameLabel.Visibility = ViewStates.Gone;
					var drawable3 = ContextCompat.GetDrawable(ItemView.Context, Resource.Drawable.PlayRound);
					GameTypeImage.SetImageDrawable(drawable3);
					RoundTypeLabel.SetTextColor(DroidColors.BrandPrimary);
					CountLabel.SetTextColor(DroidColors.BrandPrimary);
					CountImage.SetColorFilter(DroidColors.BrandPrimary);
					break;
			}
		}

		/// <summary>
		/// Detaches the main button's handler; any exception is ignored so base.Dispose still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				RoundBtn.Click -= RoundBtnClick;
			}
			catch
			{ }

			base.Dispose(disposing);
		}
	}
}
