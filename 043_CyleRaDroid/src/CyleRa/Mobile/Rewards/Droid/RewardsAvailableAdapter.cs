/*
 * Feeds the available-rewards list of a RewardsAvailableViewModel into a RecyclerView. ItemCount
 * and OnBindViewHolder read the view model's AvailableRewards list by position, and
 * OnCreateViewHolder inflates one row layout per holder and routes its clicks to OnItemClicked,
 * which raises RewardsItemSelected with the entry's inner RewardsItem. The adapter keeps no copy
 * of the list, so each bind reflects whatever the view model holds at that moment.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards.ViewModels;

namespace CyleRa.Mobile.Rewards.Droid
{
    public class RewardsAvailableAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Called when a rewards item has been selected.
        /// </summary>
        public Action<RewardsItem> RewardsItemSelected;
        private readonly RewardsAvailableViewModel viewModel;

        public RewardsAvailableAdapter(RewardsAvailableViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public override int ItemCount
        {
            get
            {
                // A null list counts as zero rows, so no binding is requested.
                return viewModel.AvailableRewards?.Count ?? 0;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var rewardsItem = viewModel.AvailableRewards[position];
            var viewHolder = holder as RewardsItemViewHolder;

            // Each missing field shows an em dash instead of leaving the label blank.
            viewHolder.NameLabel.Text = rewardsItem.RewardName ?? "—";
            viewHolder.CodeLabel.Text = rewardsItem.RewardCode ?? "—";
            viewHolder.IssueDateLabel.Text = rewardsItem.IssueDate ?? "—";
            viewHolder.ExpirationDateLabel.Text = rewardsItem.ExpirationDate ?? "—";
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = InflateView(Resource.Layout.recyclerview_item_rewards, parent);
            var viewHolder = new RewardsItemViewHolder(view);
            viewHolder.OnClick = OnItemClicked;
            return viewHolder;
        }

        public void OnItemClicked(int position)
        {
            var rewardsItem = viewModel.AvailableRewards[position];
            // List entries wrap a RewardsItem, which is unwrapped here; with no subscriber the
            // click is dropped.
            this.RewardsItemSelected?.Invoke(rewardsItem.RewardsItem);
        }

        protected View InflateView(int layoutResourceId, ViewGroup parent)
        {
            return InflateView<View>(layoutResourceId, parent);
        }

        protected T InflateView<T>(int layoutResourceId, ViewGroup parent) where T : View
        {
            // attachToRoot is false because the RecyclerView attaches the row itself.
            return LayoutInflater.From(parent.Context).Inflate(layoutResourceId, parent, false) as T;
        }
    }
}
