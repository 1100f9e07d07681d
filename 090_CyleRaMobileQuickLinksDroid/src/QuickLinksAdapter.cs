/*
 * Binds a list of QuickLinkSection objects to three row layouts: section headers, regular quick
 * link tiles and sponsor tiles, chosen by whether an item is a SponsorItem. The base adapter maps
 * positions to sections and rows, and this class reads the sections list and exposes it so the
 * span lookup and the decoration see the same items. Binding applies each section's text color,
 * tint and row height, then asks the view model for the item image and sets it only if the holder
 * still shows the same position. Taps on tiles run the item's own OnClick action.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.Constraints;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.QuickLinks;
using CyleRa.Mobile.QuickLinks.Models;
using CyleRa.Mobile.QuickLinks.Util;
using CyleRa.Mobile.QuickLinks.ViewModels;
using Splat;
using Math = System.Math;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinksAdapter : BaseQuickLinksRecyclerViewAdapter
    {
        private readonly BaseQuickLinksFragment fragment;
        /// <summary>
        /// Public and shared with QuickLinksSpanLookup and QuickLinksItemDecoration, which index it
        /// with the same (section, row) pairs as the adapter.
        /// </summary>
        public readonly IList<QuickLinkSection> sections;
        private readonly QuickLinksViewModel viewModel;

        /// <summary>
        /// View type ids handed to RecyclerView and mapped back to a layout and holder class in
        /// GetViewHolder.
        /// </summary>
        public static int QuickLinkHeaderViewType = 0;
        public static int QuickLinkItemViewType = 1;
        public static int SponsorItemViewType = 2;

        public QuickLinksAdapter(BaseQuickLinksFragment fragment, IList<QuickLinkSection> sections, QuickLinksViewModel viewModel)
        {
            // All three arguments are required; a null one throws ArgumentNullException at
            // construction.
            this.fragment = fragment ?? throw new ArgumentNullException(nameof(fragment));
            this.sections = sections ?? throw new ArgumentNullException(nameof(sections));
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        public override int GetSectionCount()
        {
            return this.sections.Count;
        }

        public override int GetRowsInSection(int section)
        {
            // A null section or null item list counts as zero rows, so that section gets neither a
            // header nor tiles.
            return this.sections[section]?.Items?.Count ?? 0;
        }

        public override int GetHeaderViewType(int section)
        {
            return QuickLinkHeaderViewType;
        }

        public override int GetItemViewType(int section, int row)
        {
            // Regular and sponsor tiles can share a section, so the type is decided per item, not
            // per section.
            QuickLinkItem item = GetItem((section, row));
            if (item is SponsorItem)
            {
                return SponsorItemViewType;
            }

            return QuickLinkItemViewType;
        }

        public override RecyclerView.ViewHolder GetViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == QuickLinkHeaderViewType)
            {
                View view = this.InflateView(Resource.Layout.item_quick_link_header, parent);
                return new QuickLinkHeaderViewHolder(view);
            }
            else if (viewType == QuickLinkItemViewType)
            {
                View view = this.InflateView(Resource.Layout.item_quick_link_item, parent);
                return new QuickLinkItemViewHolder(view);
            }
            else if (viewType == SponsorItemViewType)
            {
                View view = this.InflateView(Resource.Layout.item_sponsor_item, parent);
                return new SponsorItemViewHolder(view);
            }

            // Any other view type yields null, which OnCreateViewHolder in the base turns into an
            // exception.
            return null;
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            QuickLinkHeaderViewHolder vh = holder as QuickLinkHeaderViewHolder;
            vh.TitleLabel.Text = this.sections[section].Title;

            // Headers with a null or empty title shrink to a 20 dp container, keeping some spacing
            // without a title line.
            float containerHeight = 40f;
            if (String.IsNullOrEmpty(this.sections[section].Title))
            {
                containerHeight = 20f;
            }

            RelativeLayout.LayoutParams containerParams = new(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            {
                Height = UiUtils.DipToPx(this.fragment.Activity, (int)containerHeight)
            };

            vh.Container.LayoutParameters = containerParams;
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, int section, int row)
        {
            RecyclerView.ViewHolder rvHolder = null;
            QuickLinkSection sectionObject = this.sections[section];
            QuickLinkItem item = sectionObject.Items[row];

            // Defaults used when the section sets no colors: white text and a transparent overlay.
            Color itemTextColor = Color.White;
            Color itemTintColor = Color.Transparent;

            if (sectionObject.ItemTextColor != null)
            {
                itemTextColor = Color.ParseColor(sectionObject.ItemTextColor);
            }

            if (sectionObject.ItemTintColor != null)
            {
                itemTintColor = Color.ParseColor(sectionObject.ItemTintColor);
                // The parsed color's alpha is replaced by ItemTintAlpha scaled to a byte, using 1
                // when unset; 0.5 gives Math.Floor(127.5) = 127.
                itemTintColor.A = (byte)Math.Floor((sectionObject.ItemTintAlpha ?? 1) * 255f);
            }
            
            int rowHeight = UiUtils.DipToPx(this.fragment.Activity, (int)sectionObject.RowHeight);
            // The tablet height is used only when the section sets one and the device counts as a
            // large screen. In both cases the dp value is cut to an int before conversion.
            if (sectionObject.RowHeightTablet != null && DeviceUtil.IsLargeScreen(this.fragment.Activity))
            {
                rowHeight = UiUtils.DipToPx(this.fragment.Activity, (int)sectionObject.RowHeightTablet);
            }
            
            if (item is SponsorItem)
            {
                // Sponsor holders use a ConstraintLayout container and regular tiles a
                // RelativeLayout, so each branch builds the matching layout parameters.
                ConstraintLayout.LayoutParams containerParams = new ConstraintLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    Height = rowHeight
                };

                SponsorItemViewHolder itemHolder = holder as SponsorItemViewHolder;
                itemHolder.TitleLabel.Text = item.Title;
                itemHolder.TitleLabel.SetTextColor(itemTextColor);
                
                itemHolder.Container.LayoutParameters = containerParams;
                itemHolder.OverlayView.SetBackgroundColor(itemTintColor);

                rvHolder = itemHolder;
            }
            else
            {
                RelativeLayout.LayoutParams containerParams = new(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                {
                    Height = rowHeight
                };

                QuickLinkItemViewHolder itemHolder = holder as QuickLinkItemViewHolder;
                itemHolder.TitleLabel.Text = item.Title;
                itemHolder.TitleLabel.SetTextColor(itemTextColor);

                itemHolder.SubtitleLabel.Text = item.Subtitle;
                itemHolder.SubtitleLabel.SetTextColor(itemTextColor);

                itemHolder.Container.LayoutParameters = containerParams;
                itemHolder.OverlayView.SetBackgroundColor(itemTintColor);

                rvHolder = itemHolder;
            }

            // Items without an ImageUrl keep the blank image left by PrepareForReuse.
            if (item.ImageUrl != null)
            {
                int boundPosition = rvHolder.LayoutPosition;
                this.viewModel.GetImage(
                    item.ImageUrl,
                    rvHolder.ItemView.Width,
                    rvHolder.ItemView.Height,
                    (bitmap) => 
                    {
                        // The bitmap arrives asynchronously, and the holder may have been recycled
                        // by then, so the image is dropped when the holder no longer shows this row.
                        ActivityUtil.RunActionOnUiThread(this.fragment.Activity, () =>
                        {
                            if (rvHolder.LayoutPosition != boundPosition)
                            {
                                return;
                            }

                            // Splat's ToNative converts the platform-neutral bitmap into an
                            // Android Drawable for the ImageView.
                            Drawable drawable = bitmap.ToNative();
                            
                            if (rvHolder is SponsorItemViewHolder)
                            {
                                SponsorItemViewHolder vh = (SponsorItemViewHolder)rvHolder;
                                vh.ImageView.SetImageDrawable(drawable);
                            }
                            else if (rvHolder is QuickLinkItemViewHolder)
                            {
                                QuickLinkItemViewHolder vh = (QuickLinkItemViewHolder)rvHolder;
                                vh.ImageView.SetImageDrawable(drawable);
                            }
                        });
                    }
                );
            }
        }

        public override void OnItemClicked(int itemPosition)
        {
            (int section, int row) = this.GetItemIndexPath(itemPosition);
            // Header taps map to row -1 and are ignored.
            if (row != -1)
            {
                QuickLinkItem item = this.GetItem((section, row));
                item?.OnClick?.Invoke();
            }
        }

        private QuickLinkItem GetItem((int section, int row) indexPath)
        {
            // The null-conditional operators give null when the section or its item list is null.
            return this.sections[indexPath.section]?.Items?[indexPath.row];
        }
    }
}
