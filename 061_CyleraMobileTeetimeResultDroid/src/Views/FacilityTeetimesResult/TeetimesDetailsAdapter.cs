/*
 * Builds the tee time list for one facility. Up to two header rows come before the individual tee
 * time rows: an available promoted campaign button and a horizontal strip of hot deal tiles.
 * baseIndex holds the number of header rows and is recomputed only when ItemCount is read;
 * GetItemViewType and OnBindViewHolder subtract it to index items. The view type is a layout
 * resource id, and OnCreateViewHolder maps it back to the matching holder class. A row bound at a
 * higher position than the previous one slides up and fades in.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimesResult.Providers;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class TeetimesDetailsAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Holds only the plain tee time rows; the header rows are not part of this list.
        /// </summary>
        private IList<ItemTeetimeResult> items;
        private IList<ItemTeetimeResult> hotdeals;
        private FacilityPromotedCampaignsButton promotedCampaignItem;
        private FacilityTeetimesDetailsView fragment;
        protected bool useExpandedTeetimeView;
        /// <summary>
        /// The number of header rows before the first item, from 0 to 2. Only the ItemCount getter
        /// writes it, so changes made through SetHotdeals or SetfacilityPromotedCampaignsItems take
        /// effect once ItemCount is read again.
        /// </summary>
        protected int baseIndex;

        public override int ItemCount
        {
            get
            {
                // Example: 5 items, 3 hot deals and a campaign give baseIndex 2 and 7 rows; with
                // no hot deals, baseIndex is 1 and there are 6 rows.
                var result = items?.Count ?? 0;
                baseIndex = 0;

                if(hotdeals?.Count > 0)
                {
                    baseIndex = baseIndex + 1;
                }
                if (promotedCampaignItem != null)
                {
                    baseIndex = baseIndex + 1;
                }
                return result + baseIndex;
            }
        }

        /// <summary>
        /// The last bound position; it starts at -1 so that the first bind animates.
        /// </summary>
        private int previousPos = -1;

        public TeetimesDetailsAdapter(IList<ItemTeetimeResult> items, FacilityTeetimesDetailsView fragment, bool useExpandedTeetimeView)
        {
            this.items = items;
            this.fragment = fragment;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public virtual void SetHotdeals(List<ItemTeetimeResult> hotdeals)
        {
            // The hot deals feed the tile strip row; a null or empty list removes that row the
            // next time ItemCount is read.
            this.hotdeals = hotdeals;
        }

        public virtual void SetfacilityPromotedCampaignsItems(FacilityPromotedCampaignsButton item)
        {
            this.promotedCampaignItem = item;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            // Only a position greater than the last bound one animates, so a row bound at a lower
            // position appears without animation. The position is recorded for header rows as
            // well.
            var animate = position > previousPos;
            previousPos = position;

            if (holder is TeetimeDetailsViewHolder)
            {
                // Converts the adapter position into an index into items. Example: baseIndex 2 and
                // position 2 give items[0].
                position = position - baseIndex;
                var item = items[position];
                var viewHolder = holder as TeetimeDetailsViewHolder;
                viewHolder.Name.Text = item.RateName;
                viewHolder.Details.Text = item.Details;
                viewHolder.Time.Text = item.TimeFormated;
                viewHolder.Price.Text = item.PriceFormatted;

                viewHolder.Click = () => item.Click(item);

                viewHolder.SetMarketingText(item.MarketingLabel, item.ShowGPBadge);

                if (item.IsHotDeal)
                {
                    // In this adapter, the sponsor image is set only for hot deal rows.
                    var isSponsored = FacilityTeeTimesDetailsViewModel.IsTeetimeSponsoredFunc?.Invoke(item) ?? false;
                    viewHolder.ShowSponsorImage(isSponsored);

                    if (useExpandedTeetimeView)
                    {
                        viewHolder.Name.Text = viewHolder.ItemView.Context.GetString(Resource.String.expanded_result_deal_time);
                        viewHolder.Name.SetCompoundDrawablesRelativeWithIntrinsicBounds(Resource.Drawable.ic_elrelix_deal_tag, 0, 0, 0);
                    }
                }

                if (animate)
                {
                    var animator = new AnimatorSet();
                    animator.PlayTogether
                    (
                        ObjectAnimator.OfFloat(holder.ItemView, "translationY", 400f, 0f),
                        ObjectAnimator.OfFloat(holder.ItemView, "alpha", 0f, 1f)
                    );
                    animator.SetDuration(500);
                    animator.Start();
                }

                var priceTextColor = ContextCompat.GetColor(viewHolder.ItemView.Context, Resource.Color.grey_800);
                var priceTextStyle = TypefaceStyle.Normal;
                if (item is ItemAlternateTeetimeResult || item.IsHotDeal)
                {
                    priceTextColor = ContextCompat.GetColor(viewHolder.ItemView.Context, Resource.Color.hot_deals_orange);
                    priceTextStyle = TypefaceStyle.Bold;
                }
                viewHolder.Name.SetTypeface(null, priceTextStyle);
                viewHolder.Name.SetTextColor(new Color(priceTextColor));
                if (item.IsHotDeal && viewHolder.BottomSeparator != null)
                {
                    // Uses the item index, so the neighbour check stays inside items. There is no
                    // separator between two consecutive hot deals, and the last item shows one.
                    var hideBottomSeparator = (position + 1) < items.Count && items[position + 1].IsHotDeal;
                    if (hideBottomSeparator)
                    {
                        viewHolder.BottomSeparator.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        viewHolder.BottomSeparator.Visibility = ViewStates.Visible;
                    }
                }
            }
            else if(holder is HotdealTilesViewHolder viewHolder)
            {
                // A fresh HotdealTileAdapter with the next-day option enabled is swapped in on
                // every bind, and the existing tile views are removed and recycled.
                viewHolder.RecyclerView.SwapAdapter(new HotdealTileAdapter(hotdeals, fragment, useExpandedTeetimeView, showNextDayOption:true), true);
            }
            else if(holder is AvaliablePromotedCampaignViewHolder campaignViewHolder)
            {
                campaignViewHolder.SetUi(promotedCampaignItem);
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // Any layout other than the two header layouts gets a TeetimeDetailsViewHolder.
            if (viewType == Resource.Layout.layout_hot_deal_tiles)
            {
                return new HotdealTilesViewHolder(itemView);
            }
            else if(viewType == Resource.Layout.layout_avaliable_promoted_campaign)
            {
                return new AvaliablePromotedCampaignViewHolder(itemView);
            }
            return new TeetimeDetailsViewHolder(itemView);
        }

        public override int GetItemViewType(int position)
        {
            // Example with a campaign and hot deals: position 0 is the campaign and position 1 is
            // the tiles. With hot deals alone, baseIndex is 1 and position 0 returns the tiles
            // layout.
            if(baseIndex > 0 && position < baseIndex)
            {
                //The first element will be the Available Promo Campaign.
                if(position == 0 && promotedCampaignItem != null)
                {
                    return Resource.Layout.layout_avaliable_promoted_campaign;
                }
                else
                {
                    return Resource.Layout.layout_hot_deal_tiles;
                }
            }

            position = position - baseIndex;
            if (items[position].IsHotDeal)
            {
                return Resource.Layout.layout_item_hotdeal_teetime_details;
            }
            
            return Resource.Layout.layout_item_teetime_details;
        }
        }
}
