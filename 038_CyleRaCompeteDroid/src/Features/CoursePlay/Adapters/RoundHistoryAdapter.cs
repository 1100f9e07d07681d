/*
 * Shows round history from a RoundHistoryViewModel, with one HomeRoundHistoryItem row per
 * view-model item. Reload posts change notices to the list, either a full refresh or per-index
 * removals and insertions taken from a CollectionChange. Binding fills the labels, wires a swipe
 * action that removes the round through the view model, wires the tap to the item's Click, and
 * binding the last row asks the view model for history again.
 */
using Android.Views;

using AndroidX.RecyclerView.Widget;

using Java.Lang;

using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
	public class RoundHistoryAdapter : RecyclerView.Adapter
	{
		protected RoundHistoryViewModel ViewModel { get; }

		public RoundHistoryAdapter(RoundHistoryViewModel viewModel)
        {
			// A null view model is rejected here, so the rest of the adapter uses ViewModel
			// without checks.
			this.ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
		}

		/// <summary>
		/// With no change set the whole list is refreshed; otherwise deletions are reported before
		/// insertions, and then all current rows are marked changed so every visible row is
		/// rebound.
		/// </summary>
		public void Reload(RecyclerView recyclerView, CollectionChange collectionChange = null)
        {
			if (collectionChange == null)
            {
				// Post runs the notification later on the view's UI queue instead of inside the
				// caller's current call.
				recyclerView.Post(() =>
                {
					recyclerView.GetAdapter()?.NotifyDataSetChanged();
				});
			}
            else
            {
				recyclerView.Post(() =>
				{
					var adapter = recyclerView.GetAdapter();
					foreach (var idx in collectionChange.Deletions)
                    {
						adapter.NotifyItemRemoved(idx);
					}

					foreach (var idx in collectionChange.Insertions)
					{
						adapter.NotifyItemInserted(idx);
					}

					adapter.NotifyItemRangeChanged(0, this.ViewModel.ItemsCount);
				});
			}
		}

		public override int ItemCount
		{
			get { return ViewModel.ItemsCount; }
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var layout = Resource.Layout.HomeRoundHistoryItem;
			var itemView = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);
			return new RoundHistoryViewHolder(itemView);
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			Droid.Util.ViewHolderUtil.TryPrepareForReuse(holder);

			var item = this.ViewModel.Items[position];
			if (holder is RoundHistoryViewHolder viewHolder)
			{
				viewHolder.ScoreLabel.Text = item.ScoreText;
				viewHolder.TitleLabel.Text = item.CourseNameText;
				viewHolder.SubtitleLabel.Text = item.GameFormatText;
				viewHolder.DetailLabel.Text = item.DateText;
				// The closure captures the item bound now, so the swipe action removes that round,
				// closing an open swipe menu first.
				viewHolder.RightAction = () =>
				{
					if (viewHolder.SwipeLayout.IsMenuOpen)
						viewHolder.SwipeLayout.SmoothCloseMenu();

					this.ViewModel.RemoveRound(item);
				};

				// Items that are not clickable get no main action.
				viewHolder.MainAction = item.Clickable ? item.Click : (System.Action)null;
			}

			Droid.Util.ViewHolderUtil.TryConfigure(holder, item, false);

			// Reaching the last row, for example position 19 of 20 items, calls
			// GetRoundHistory(true) on each such bind.
			if (position == this.ViewModel.ItemsCount - 1)
            {
				this.ViewModel.GetRoundHistory(true);
			}
		}
	}
}
