/*
 * Turns the landing list of ViewItem rows into RecyclerView cards. GetItemViewType maps each
 * item's runtime type to a layout resource id. OnCreateViewHolder inflates that id and picks the
 * matching holder class. OnBindViewHolder then tests holder and item types again to fill in text,
 * styles and tap actions. Since the layout id is the view type, the three methods must stay
 * aligned: an item type with no layout, or a layout with no holder, throws
 * InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.Models;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Util;
using CyleRa.Mobile.AppTheme.Droid;
using AndroidX.Core.Content;
using CyleRa.Compete.Droid.Views;
using static Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
	public class LandingPlayAdapter : RecyclerView.Adapter
	{
		protected IList<ViewItem> Items { get; set; }


		/// <summary>
		/// 0 before LoadItems has run or after it got null, so the list then shows nothing.
		/// </summary>
		public override int ItemCount => Items?.Count ?? 0;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			// The holder given here was created for this same item's view type, so each cast below
			// matches what GetItemViewType chose.
			ViewItem item = Items[position];

			// A title holder gets text only when the item is a title item too; otherwise it is
			// left as it was.
			if (holder is LandingViewTitleActionViewHolder titleHolder && item is LandingViewTitleItem titleItem)
			{
				titleHolder.TitleLabel.Text = titleItem.TitleText;
			}
			else if (holder is LandingViewCreateRoundViewHolder createRoundHolder)
			{
				// Only CreateGameViewItem maps to this layout, so the as-cast gives the item and
				// not null.
				var createItem = item as CreateGameViewItem;
				createRoundHolder.LoadItems(createItem.GameTypeList);
			}
			else if (holder is LandingViewRoundViewHolder roundHolder)
			{
				// This holder gets only LandingRoundItem rows whose GameType is not Wager.
				var roundItem = item as LandingRoundItem;
				roundHolder.SetStyle(roundItem.GameType);
				roundHolder.CountLabel.Text = roundItem.Detail;
				roundHolder.SubtitleLabel.Text = roundItem.Subtitle;
				roundHolder.CompetitionNameLabel.Text = roundItem.Description;
				roundHolder.RoundBtn.Text = roundItem.ActionText;
				// Styles and actions are set again on every bind because holders are reused across
				// positions.
				roundHolder.RoundBtn.ApplyStyle(ControlStyle.ButtonPrimaryLight, TextStyle.BodyLightHighEmphasis);
				roundHolder.RoundAction = roundItem.Click;
				
				roundHolder.EndRoundBtn.Text = roundItem.EndRoundText;
				roundHolder.EndRoundBtn.ApplyStyle(ControlStyle.ButtonSecondaryDark, TextStyle.BodyLightHighEmphasis);
				roundHolder.EndRoundAction = roundItem.EndRoundAction;
			}
			else if (holder is LandingViewWagerViewHolder wagerHolder)
			{
				// LandingRoundItem rows with GameType.Wager come here.
				wagerHolder.SetUi(item as LandingRoundItem);
			}
			else if (holder is LandingViewAdViewHolder adViewHolder)
			{
				// Both StartRoundItem and LandingAdItem share this layout, so the item type picks
				// the SetUI overload.
				if (item is StartRoundItem startround)
				{
					adViewHolder.SetUI(startround);
				}
				else if (item is LandingAdItem ad)
				{
					adViewHolder.SetUI(ad);
				}
			}
			else if (holder is GoogleAdViewHolder googleViewHolder)
			{
				googleViewHolder.Initialize(item as GoogleAdItem);
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The view type is itself a layout id, so it is inflated directly.
			var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
			RecyclerView.ViewHolder viewHolder = null;

			if (viewType == Resource.Layout.item_landing_play_titleaction)
			{
				viewHolder = new LandingViewTitleActionViewHolder(view);
			}
			else if (viewType == Resource.Layout.item_landing_play_create_round)
			{
				viewHolder = new LandingViewCreateRoundViewHolder(view);
			}
			else if (viewType == Resource.Layout.item_landing_play_round)
			{
				viewHolder = new LandingViewRoundViewHolder(view);
			}
			else if (viewType == Resource.Layout.item_landing_play_wager)
			{
				viewHolder = new LandingViewWagerViewHolder(view);
			}
			else if (viewType == Resource.Layout.landing_view_ad_caddy_ad)
			{
				viewHolder = new LandingViewAdViewHolder(view);
			}
			else if (viewType == Resource.Layout.item_landing_google_ad)
			{
				viewHolder = new GoogleAdViewHolder(view);
			}

			// A layout id with no holder branch ends here.
			return viewHolder ?? throw new InvalidOperationException();
		}

		public override int GetItemViewType(int position)
		{
			ViewItem item = Items[position];

			// Checks run in order and the first match wins. A LandingRoundItem with GameType.Wager
			// returns the wager layout; with Casual it returns the round layout.
			if (item is LandingViewTitleItem)
			{
				return Resource.Layout.item_landing_play_titleaction;
			}
			
			if (item is CreateGameViewItem)
			{
				return Resource.Layout.item_landing_play_create_round;
			}

			if (item is LandingRoundItem roundItem)
			{
				if (roundItem.GameType == GameType.Wager)
				{
					return Resource.Layout.item_landing_play_wager;
				}
				return Resource.Layout.item_landing_play_round;
			}

			if (item is LandingAdItem || item is StartRoundItem)
			{
				return Resource.Layout.landing_view_ad_caddy_ad;
			}

			if (item is GoogleAdItem)
				return Resource.Layout.item_landing_google_ad;

			throw new InvalidOperationException();
		}

		/// <summary>
		/// Keeps the caller's list reference. NotifyDataSetChanged rebinds all rows, so later edits
		/// to that list only show after another notify.
		/// </summary>
		public void LoadItems(IList<ViewItem> items)
		{
			Items = items;

			NotifyDataSetChanged();
		}
	}
}
