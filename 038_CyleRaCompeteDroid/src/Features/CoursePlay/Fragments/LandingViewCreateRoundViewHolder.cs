/*
 * A row with two tappable cards, one for a round and one for a competition, each filled from a
 * GameTypeViewItem. LoadItems reads list index 0 into the round card and index 1 into the
 * competition card. So the list needs at least two entries: fewer throws
 * ArgumentOutOfRangeException, and an entry of another type gives null and then a
 * NullReferenceException. Each card's click runs the action that the last LoadItems stored.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;

using CyleRa.Compete.Features.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingViewCreateRoundViewHolder : RecyclerView.ViewHolder
	{
		/// <summary>
		/// Each label property runs FindViewById on every access.
		/// </summary>
		public TextView RoundTitleLabel => ItemView.FindViewById<TextView>(Resource.Id.roundTitle);
		public TextView RoundCountLabel => ItemView.FindViewById<TextView>(Resource.Id.roundDetail);
		public TextView RoundDescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.roundDescription);
		public TextView CompTitleLabel => ItemView.FindViewById<TextView>(Resource.Id.compTitle);
		public TextView CompCountLabel => ItemView.FindViewById<TextView>(Resource.Id.compCount);
		public TextView CompDescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.compDescription);
		public CardView RoundItem => ItemView.FindViewById<CardView>(Resource.Id.cardViewRound);
		public CardView CompetitionItem => ItemView.FindViewById<CardView>(Resource.Id.cardViewComp);

		/// <summary>
		/// Replaced on each bind; a tap while an action is null does nothing.
		/// </summary>
		public System.Action RoundItemAction { get; set; }
		public System.Action CompItemAction { get; set; }
		public LandingViewCreateRoundViewHolder(View itemView) : base(itemView)
		{
			RoundItem.Click += RoundItemClick;
			CompetitionItem.Click += CompetitionItemClick;

		}

		protected void CompetitionItemClick(object sender, EventArgs e)
		{
			CompItemAction?.Invoke();
		}

		protected void RoundItemClick(object sender, EventArgs e)
		{
			RoundItemAction?.Invoke();
		}

		public void LoadItems(List<ViewItem> gameTypeList)
		{
			// Entries after index 1 are ignored.
			var roundItem = gameTypeList[0] as GameTypeViewItem;
			RoundTitleLabel.Text = roundItem.Title;
			RoundCountLabel.Text = roundItem.Detail;
			RoundDescriptionLabel.Text = roundItem.Description;
			RoundItemAction = roundItem.Click;

			var compItem = gameTypeList[1] as GameTypeViewItem;
			CompTitleLabel.Text = compItem.Title;
			CompCountLabel.Text = compItem.Detail;
			CompDescriptionLabel.Text = compItem.Description;
			CompItemAction = compItem.Click;
		}

		/// <summary>
		/// Both card handlers are detached; any exception is ignored so base.Dispose still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				RoundItem.Click -= RoundItemClick;
				CompetitionItem.Click -= CompetitionItemClick;
			}
			catch
			{ }

			base.Dispose(disposing);
		}
	}
}
