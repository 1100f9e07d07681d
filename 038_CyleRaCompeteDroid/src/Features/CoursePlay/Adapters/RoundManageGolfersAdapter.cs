using Android.Views;

using AndroidX.RecyclerView.Widget;

using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
	/// <summary>
	/// The round's golfers, one row each. A row the user may remove swipes open to a remove
	/// button; the view model asks before removing.
	/// </summary>
	public class RoundManageGolfersAdapter : RecyclerView.Adapter
	{
		protected RoundManageGolfersViewModel ViewModel { get; }

		public RoundManageGolfersAdapter(RoundManageGolfersViewModel viewModel)
		{
			this.ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
		}

		public override int ItemCount => ViewModel.GolferItems?.Count ?? 0;

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ListItemRoundGolfer, parent, false);
			return new RoundGolferViewHolder(itemView);
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			Droid.Util.ViewHolderUtil.TryPrepareForReuse(holder);

			var item = this.ViewModel.GolferItems[position];
			if (holder is RoundGolferViewHolder viewHolder)
			{
				viewHolder.UserNameLabel.Text = item.NameText;
				viewHolder.UserInitialsLabel.SetValue(item.InitialsText);
				viewHolder.TeeMarkerLabel.Text = item.TeeMarkerText;
				viewHolder.HandicapLabel.Text = item.CourseHandicapText;
				viewHolder.BadgeContainer.Visibility = item.IsCaptain ? ViewStates.Visible : ViewStates.Gone;

				viewHolder.SwipeLayout.SwipeEnable = item.CanRemove;
				// The remove action captures this row's item, so the right golfer is asked about
				// even if rows shift.
				viewHolder.RightAction = () =>
				{
					if (viewHolder.SwipeLayout.IsMenuOpen)
						viewHolder.SwipeLayout.SmoothCloseMenu();

					this.ViewModel.RemoveGolfer(item);
				};

				viewHolder.MainAction = item.Clickable ? item.Click : (System.Action)null;
			}

			Droid.Util.ViewHolderUtil.TryConfigure(holder, item, false);
		}
	}
}
