/*
 * Lists the several rates for one tee time inside a MultirateBottomSheetDialogFragment. Each row
 * is a TeetimeDetailsViewHolder built from a hot-deal or a regular layout, chosen per item in
 * GetItemViewType, whose returned resource id OnCreateViewHolder inflates. Binding fills in the
 * name, details and price, sets the marketing and sponsor badges, and styles hot deals and
 * alternates. It also wires the row click to the item's own Click, followed by closing the sheet.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Cylera.Mobile.Services.IoC;
using AndroidX.Fragment.App;
using FFImageLoading;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    public class MutlipleRatesAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly MultirateBottomSheetDialogFragment fragment;
        protected bool useExpandedTeetimeView;
        private readonly List<ItemTeetimeResult> items;

        public MutlipleRatesAdapter(List<ItemTeetimeResult> items, MultirateBottomSheetDialogFragment fragment, bool useExpandedTeetimeView)
        {
            this.items = items;
            this.fragment = fragment;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public override int ItemCount
        {
            get
            {
                // A null list shows no rows.
                return items?.Count ?? 0;
            }
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var item = items[position];
            var viewHolder = (TeetimeDetailsViewHolder)holder;
            viewHolder.Name.Text = item.RateName;
            viewHolder.Details.Text = item.Details;
            viewHolder.Price.Text = item.PriceFormatted;

            viewHolder.SetMarketingText(item.MarketingLabel, item.ShowGPBadge);

            // A missing sponsorship predicate counts as not sponsored, and every rate row has its
            // sponsor image set.
            var isSponsored = FacilityTeeTimesDetailsViewModel.IsTeetimeSponsoredFunc?.Invoke(item) ?? false;
            viewHolder.ShowSponsorImage(isSponsored);

            // The item's click handler runs first, and the bottom sheet is dismissed after it.
            viewHolder.Click = () =>
            {
                item.Click(item);
                fragment.Dismiss();
            };
            // The default style is grey and normal; alternate results and hot deals switch the
            // Name view to orange and bold.
            var priceTextColor = ContextCompat.GetColor(viewHolder.ItemView.Context, Resource.Color.grey_800);
            var priceTextStyle = TypefaceStyle.Normal;
            if(item is ItemAlternateTeetimeResult || item.IsHotDeal)
            {
                priceTextColor = ContextCompat.GetColor(viewHolder.ItemView.Context, Resource.Color.hot_deals_orange);
                priceTextStyle = TypefaceStyle.Bold;
            }
            viewHolder.Name.SetTypeface(null, priceTextStyle);
            viewHolder.Name.SetTextColor(new Android.Graphics.Color(priceTextColor));
            if(item.IsHotDeal && viewHolder.BottomSeparator != null)
            {
                // No separator is shown between two consecutive hot-deal rows. Example: if rows 3
                // and 4 are both hot deals, row 3 hides its separator and row 4 shows its own
                // unless row 5 is also a hot deal. The last hot-deal row shows it, because
                // position + 1 is then out of range.
                var hideBottomSeparator = (position + 1) < items.Count && items[position+1].IsHotDeal;
                if (hideBottomSeparator)
                {
                    viewHolder.BottomSeparator.Visibility = ViewStates.Gone;
                }
                else
                {
                    viewHolder.BottomSeparator.Visibility = ViewStates.Visible;
                }
            }

            // In the expanded view, a hot deal's rate name is replaced by a fixed string and a
            // deal tag icon is placed at the start of the text.
            if (item.IsHotDeal && useExpandedTeetimeView)
            {
                viewHolder.Name.Text = viewHolder.ItemView.Context.GetString(Resource.String.expanded_result_deal_time);
                viewHolder.Name.SetCompoundDrawablesRelativeWithIntrinsicBounds(Resource.Drawable.ic_elrelix_deal_tag, 0, 0, 0);
            }
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var viewHolder = new TeetimeDetailsViewHolder(itemView);
            return viewHolder;
        }

        public override int GetItemViewType(int position)
        {
            if(items[position].IsHotDeal)
            {
                return Resource.Layout.layout_item_hotdeal_rate_teetime_details;
            }
            return Resource.Layout.layout_item_rate_teetime_details;
        }
    }
}
