/*
 * Shows a RoundScoringSettingsViewModel as a sectioned list. Each entry of RoundSettingItems is a
 * section, with a header holding its Title and rows taken from its Items. Rows are looked up by
 * section and item index, mapped to the item_title_detail layout, and bound according to the
 * item's runtime type. Auto-scoring rows get a newly created switch on every bind, and toggling it
 * calls the item's TriggerOnClick(true).
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Util;
using AndroidX.AppCompat.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class RoundScoringSettingsAdapter : Library.Adapters.SectionedRecyclerView.Adapter
    {
        protected RoundScoringSettingsViewModel ViewModel { get; }

        /// <summary>
        /// A null view model is rejected here, so the other methods read ViewModel without checking
        /// it.
        /// </summary>
        public RoundScoringSettingsAdapter(RoundScoringSettingsViewModel viewModel)
        {
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(ViewModel));
        }

        public override int GetSectionCount()
        {
            // A null RoundSettingItems list means no sections, and a section whose Items is null
            // has zero rows.
            return ViewModel.RoundSettingItems?.Count ?? 0;
        }

        public override int GetItemCount(int section)
        {
            return ViewModel.RoundSettingItems[section].Items?.Count ?? 0;
        }

        /// <summary>
        /// Every section gets a header inflated from item_header_title.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent, int viewType)
        {
            var layoutId = Resource.Layout.item_header_title;
            var view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);

            return new RecyclerViewHeaderViewHolder(view);
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            if (holder is RecyclerViewHeaderViewHolder headerHolder)
            {
                headerHolder.TitleLabel.Text = ViewModel.RoundSettingItems[section].Title;
            }
        }

        public override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        public override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder, int section)
        {
        }

        /// <summary>
        /// Unit-of-measure and auto-scoring items both use the item_title_detail layout, so they
        /// share one view type and one holder class. Any other item type throws
        /// InvalidOperationException.
        /// </summary>
        public override int GetItemViewType(IndexPath indexPath)
        {
            var viewItem = ViewModel.RoundSettingItems[indexPath.Section].Items[indexPath.Item];

            if (viewItem is UnitOfMeasureItem)
            {
                return Resource.Layout.item_title_detail;
            }
            if (viewItem is AutoScoringItem)
            {
                return Resource.Layout.item_title_detail;
            }

            throw new InvalidOperationException();
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            RecyclerView.ViewHolder viewHolder = null;

            if (viewType == Resource.Layout.item_title_detail)
                viewHolder = new Droid.Views.BasicTitleDetailXViewHolder(view);

            // Only the item_title_detail view type is accepted. Any other id inflates and then
            // throws.
            return viewHolder ?? throw new InvalidOperationException();
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath)
        {
            // TryPrepareForReuse runs on the recycled holder before this item's values are
            // written, and TryConfigure runs with the item after them.
            holder.TryPrepareForReuse();

            var item = ViewModel.RoundSettingItems[indexPath.Section].Items[indexPath.Item];
            var unitOfMeasureItem = item as UnitOfMeasureItem;
            var autoScoringItem = item as AutoScoringItem;
            var gpsConsoleItem = item as GpsConsoleItem;

            if (unitOfMeasureItem != null)
            {
                var titleDetailHolder = holder as Droid.Views.BasicTitleDetailXViewHolder;
                if (titleDetailHolder != null)
                {
                    titleDetailHolder.TitleLabel.Text = unitOfMeasureItem.TitleText;
                }
            }
            else if (autoScoringItem != null)
            {
                var titleDetailHolder = holder as Droid.Views.BasicTitleDetailXViewHolder;

                if (titleDetailHolder != null)
                {
                    // A new switch is created and set as the accessory on each bind. Its tint
                    // follows Data at first. When the switch is toggled, the handler calls
                    // TriggerOnClick(true) and re-tints to the new checked state.
                    var uiSwitch = new SwitchCompat(holder.ItemView.Context);
                    ColorUtil.SetTintColor(uiSwitch, autoScoringItem.Data);
                    uiSwitch.Checked = autoScoringItem.Data;
                    uiSwitch.CheckedChange += (sender, e) =>
                    {
                        autoScoringItem?.TriggerOnClick(true);
                        ColorUtil.SetTintColor(uiSwitch, e.IsChecked);
                    };

                    // This branch writes the subtitle but not the title.
                    titleDetailHolder.SubtitleLabel.Text = autoScoringItem.SubtitleText;
                    titleDetailHolder.AccessoryView = uiSwitch;
                }
            }
            else if (gpsConsoleItem != null)
            {
                var titleDetailHolder = holder as Droid.Views.BasicTitleDetailXViewHolder;
                if (titleDetailHolder != null)
                {
                    titleDetailHolder.TitleLabel.Text = gpsConsoleItem.TitleText;
                }
            }

            holder.TryConfigure(item, true);
        }
    }
}
