/*
 * Shows a horizontal strip of hot-deal tee-time tiles, optionally ending with a tile that opens
 * the next days' deals. GetItemViewType picks a layout resource id per position.
 * OnCreateViewHolder inflates that id and chooses the matching holder. OnBindViewHolder fills the
 * holder from the item list and slides in tiles reached while moving forward. Tile and sold-out
 * taps call the item's own Click, and the next-day tile calls back into the owning details view.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Models;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using System.Linq;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult
{
    /// <summary>
    /// Each position below hotdeals.Count is a deal or sold-out tile taken from the list at that
    /// index. When showNextDayOption is set, one more position equal to hotdeals.Count holds the
    /// next-day tile.
    /// </summary>
    public class HotdealTileAdapter : RecyclerView.Adapter
    {
        IList<ItemTeetimeResult> hotdeals;
        FacilityTeetimesDetailsView fragment;
        bool showNextDayOption;
        /// <summary>
        /// Records the last bound position so only forward binds animate; starting at -1 lets
        /// position 0 animate on first display.
        /// </summary>
        int previousPos = -1;
        protected bool useExpandedTeetimeView;

        public HotdealTileAdapter(IList<ItemTeetimeResult> hotdeals, FacilityTeetimesDetailsView fragment, bool useExpandedTeetimeView, bool showNextDayOption = true)
        {
            this.hotdeals = hotdeals;
            this.fragment = fragment;
            this.showNextDayOption = showNextDayOption;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        /// <summary>
        /// When hotdeals is null the lifted addition yields null and the count falls back to 0.
        /// With 5 deals and the option on, the count is 6 and position 5 is the next-day tile.
        /// </summary>
        public override int ItemCount => hotdeals?.Count + (showNextDayOption ? 1 : 0) ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Binding 0, 1, 2 animates each tile; rebinding 1 after 2 (scrolling back) does not,
            // because 1 is not greater than 2.
            var animate = position > previousPos;
            previousPos = position;
            // Dispatches on the holder type that OnCreateViewHolder built from GetItemViewType, so
            // the holder and position agree on which kind of tile this is.
            if(holder is NextDayTileViewHolder)
            {
                NextDayTileViewHolder nextDayTileViewHolder = holder as NextDayTileViewHolder;
                nextDayTileViewHolder.Click = new Action(() =>
                {
                    fragment.ExploreNextDays();
                });
            }
            else if(holder is SoldoutTileViewHolder)
            {
                SoldoutTileViewHolder soldoutTileViewHolder = holder as SoldoutTileViewHolder;
                var item = hotdeals[position];
                soldoutTileViewHolder.Time.Text = item.TimeFormated;
                soldoutTileViewHolder.Click = new Action(() => item.Click(item));
            }
            else
            {
                var item = hotdeals[position];
                var tileHolder = holder as TileViewHolder;

                tileHolder.Time.Text = item.TimeFormated;
                tileHolder.Price.Text = item.PriceFormatted;
                // With 4 or more available the player rule is shown (empty if null); below 4 a
                // count such as "2 left" replaces it. The next call passes that same string to be
                // highlighted in red or gray.
                tileHolder.Details.Text = item.Available >= 4 ? item.PlayerRuleFormatted ?? "" : $"{item.Available} left";

                if (item.Available < 4)
                    UiUtils.AddHighlightLink(tileHolder.Details, $"{item.Available} left", Color.Red);
                else
                    UiUtils.AddHighlightLink(tileHolder.Details, item.PlayerRuleFormatted ?? "", Color.Gray);

                tileHolder.Click = new Action(() => item.Click(item));

                // Order of precedence is GP badge, then marketing label, then the default deal
                // icon on the time text; only one decoration is shown.
                if (item.ShowGPBadge)
                {
                    // Holders are recycled, so the icon and both overlays are reset on every
                    // branch; otherwise a tile could keep a previous item's decoration.
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
                    tileHolder.SaveView.Visibility = ViewStates.Gone;
                    tileHolder.BadgeView.Visibility = ViewStates.Visible;
                }
                else if (!string.IsNullOrEmpty(item.MarketingLabel))
                {
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
                    tileHolder.SaveExtra.Text = item.MarketingLabel;
                    tileHolder.SaveView.Visibility = ViewStates.Visible;
                    tileHolder.BadgeView.Visibility = ViewStates.Gone;
                }
                else
                {
                    // Expanded mode uses the white deal-tag icon, otherwise the medium hot-deal
                    // icon, drawn at the start of the time text.
                    var timeDrawable = useExpandedTeetimeView ? Resource.Drawable.ic_elrelix_deal_tag_white : Resource.Drawable.ic_hot_deal_midium;
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(timeDrawable, 0, 0, 0);
                    tileHolder.SaveView.Visibility = ViewStates.Gone;
                    tileHolder.BadgeView.Visibility = ViewStates.Gone;
                }

            }

            if (animate)
            {
                // Slides the tile in from 400 px to its resting place while fading it from
                // transparent to opaque, both over 500 ms.
                var animators = new Animator[]
                {
                    ObjectAnimator.OfFloat(holder.ItemView, "translationX", 400f, 0f),
                    ObjectAnimator.OfFloat(holder.ItemView, "alpha", 0f, 1f)
                };

                var animatorSet = new AnimatorSet();
                animatorSet.PlayTogether(animators);
                animatorSet.SetDuration(500);
                animatorSet.Start();
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout resource id returned by GetItemViewType, so it is inflated
            // directly and then compared to pick the holder.
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_hot_deal_next_tile)
            {
                return new NextDayTileViewHolder(itemView, useExpandedTeetimeView);
            }
            else if (viewType == Resource.Layout.layout_item_hot_deal_soldout_tile)
            {
                return new SoldoutTileViewHolder(itemView);
            }
            else
            {
                return new TileViewHolder(itemView);
            }
        }
        public override int GetItemViewType(int position)
        {
            // The position equal to hotdeals.Count exists only when showNextDayOption added one to
            // ItemCount; every other position indexes the list.
            if (showNextDayOption && position == hotdeals.Count)
            {
                return Resource.Layout.layout_hot_deal_next_tile;
            }
            else
            {
                var item = hotdeals[position];
                // Sold-out status here comes from IsSoldOut rather than the available count.
                if (item.IsSoldOut)
                {
                    return Resource.Layout.layout_item_hot_deal_soldout_tile;
                }
                else
                {
                    return Resource.Layout.layout_item_hot_deal_tile;
                }
            }
        }
    }

    /// <summary>
    /// Holds the views of a regular deal tile; the badge and save overlays start hidden and the
    /// adapter's bind shows at most one of them.
    /// </summary>
    public class TileViewHolder : BaseResultViewHolder
    {
        public TextView Time { get; private set; }
        public TextView Price { get; private set; }
        public TextView Details { get; private set; }
        public TextView GPBadge { get; private set; }
        public TextView SaveExtra { get; private set; }
        public FrameLayout BadgeView { get; private set; }
        public FrameLayout SaveView { get; private set; }

        public TileViewHolder(View itemView) : base(itemView, Resource.Id.selectable)
        {
            Time = itemView.FindViewById<TextView>(Resource.Id.time);
            Price = itemView.FindViewById<TextView>(Resource.Id.price);
            Details = itemView.FindViewById<TextView>(Resource.Id.details);
            SaveExtra = itemView.FindViewById<TextView>(Resource.Id.save);
            GPBadge = itemView.FindViewById<TextView>(Resource.Id.badge);
            // The GP badge text comes from the configuration provider through the service locator;
            // if Get returns null the text is set to null.
            GPBadge.Text = Services.IoC.ServiceLocator.Get<TeetimesResult.Providers.IConfigurationProvider>()?.GPDealText;
            BadgeView = itemView.FindViewById<FrameLayout>(Resource.Id.badgeView);
            BadgeView.Visibility = ViewStates.Gone;

            SaveView = itemView.FindViewById<FrameLayout>(Resource.Id.saveView);
            SaveView.Visibility = ViewStates.Gone;
        }
    }
}
