/*
 * Shows the tee groups of a round as one sectioned list so a selected golfer can be moved to
 * another group. Each row gets its group, name, player-count text and current-group flag from the
 * view model. A tap hands that group, the golfer and the whole group list back to the view model.
 * The section has a "select group" header and no footer. All three constructor arguments are
 * required and are kept for the adapter's lifetime.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    /// <summary>
    /// Single-section adapter whose rows are resolved through the view model by row index rather
    /// than read directly from the list.
    /// </summary>
    public class ChangeGroupAdapter : Adapter
    {
        protected RoundUpdateGolferViewModel ViewModel { get; }

        private IList<GolfOutingRoundTeeGroup> Groups { get; set; }

        private RoundGolferItem SelectedGolfer { get; set; }

        public ChangeGroupAdapter(RoundUpdateGolferViewModel viewModel, IList<GolfOutingRoundTeeGroup> groups, RoundGolferItem selectedGolfer)
        {
            ViewModel = viewModel ?? throw new ArgumentNullException(nameof(ViewModel));
            Groups = groups ?? throw new ArgumentNullException(nameof(groups));
            SelectedGolfer = selectedGolfer ?? throw new ArgumentNullException(nameof(selectedGolfer));
        }

        public override int GetSectionCount()
        {
            return 1;
        }

        public override int GetItemCount(int section)
        {
            // With exactly one group the section reports two rows, so GetGroupWithIndex is also
            // asked for index 1 of a one-item list and must resolve it. Otherwise there is one row
            // per group, and an empty list gives zero rows.
            if (Groups?.Count == 1) return 2;
            return Groups?.Count ?? 0;
        }

        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent, int viewType)
        {
            var viewTypeInt = Resource.Layout.ListItemHeader;
            return new RecyclerViewHeaderViewHolder(LayoutInflater.From(parent.Context).Inflate(viewTypeInt, parent, false));
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            if (holder is RecyclerViewHeaderViewHolder recyclerViewHeaderViewHolder)
            {
                recyclerViewHeaderViewHolder.TitleLabel.Text = TextResource.SelectGroup;
            }
        }

        public override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent, int viewType)
        {
            // No footer holder is created, and the matching bind method below does nothing.
            return null;
        }

        public override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder, int section)
        {
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent, int viewType)
        {
            return new BasicTitleDetailXViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ListItemBasicTitleDetailX, parent, false));
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath)
        {
            holder.TryPrepareForReuse();

            // The group is resolved before the type check so the same instance is used for the
            // labels and captured by the click handler.
            var group = ViewModel.GetGroupWithIndex(Groups, indexPath.Item);

            if(holder is BasicTitleDetailXViewHolder changeGroupsGroupViewHolder)
            {
                var groupData = ViewModel.GetChangeGroupGroupData(group, SelectedGolfer, Groups);

                changeGroupsGroupViewHolder.TitleLabel.Text = groupData.GroupName;
                changeGroupsGroupViewHolder.DetailLabel.Text = groupData.NumberOfPlayersText;

                // The handler from this holder's previous binding is detached first. Without this,
                // a recycled row would also fire the old row's group, or stack one handler per
                // rebind.
                changeGroupsGroupViewHolder.ItemView.Click -= changeGroupsGroupViewHolder.ItemClickHandler;

                // The lambda captures the group and golfer of this binding, so a tap acts on the
                // row as it was last bound.
                changeGroupsGroupViewHolder.ItemClickHandler = (object o, EventArgs e) =>
                {
                    ViewModel.ChangeGroupGroupClicked(group, SelectedGolfer, Groups);
                };

                changeGroupsGroupViewHolder.ItemView.Click += changeGroupsGroupViewHolder.ItemClickHandler;

                // The check image is only ever made visible here; no branch hides it for rows that
                // are not the current group.
                if(groupData.CurrentGroup)
                {
                    changeGroupsGroupViewHolder.PostTitleImageView.Visibility = ViewStates.Visible;
                    changeGroupsGroupViewHolder.PostTitleImageView.SetImageResource(Resource.Drawable.checkGreen);
                }
            }
        }
    }
}
