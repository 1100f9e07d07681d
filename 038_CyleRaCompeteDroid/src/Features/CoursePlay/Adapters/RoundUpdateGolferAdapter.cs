using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    /// <summary>
    /// The choices for one golfer of the round, one section per group of the view model with its
    /// title as header; each row is checked when chosen and runs its item's Click when tapped.
    /// </summary>
    public class RoundUpdateGolferAdapter : Adapter
    {
        protected RoundUpdateGolferViewModel ViewModel { get; }

        public RoundUpdateGolferAdapter(RoundUpdateGolferViewModel viewModel)
        {
            ViewModel = viewModel ?? throw new System.ArgumentNullException(nameof(viewModel));
        }

        public override int GetSectionCount()
        {
            // No groups yet means no sections.
            return ViewModel.UpdateGolferItems?.Count ?? 0;
        }

        public override int GetItemCount(int section)
        {
            return ViewModel.UpdateGolferItems[section].Items?.Count ?? 0;
        }

        public override RecyclerView.ViewHolder OnCreateHeaderViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ListItemHeader, parent, false);
            return new RecyclerViewHeaderViewHolder(view);
        }

        public override void OnBindHeaderViewHolder(RecyclerView.ViewHolder holder, int section)
        {
            if (holder is RecyclerViewHeaderViewHolder headerHolder)
            {
                headerHolder.TitleLabel.Text = ViewModel.UpdateGolferItems[section].Title;
            }
        }

        public override RecyclerView.ViewHolder OnCreateFooterViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        public override void OnBindFooterViewHolder(RecyclerView.ViewHolder holder, int section)
        {
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ListItemBasicTitleDetailX, parent, false);
            return new BasicTitleDetailXViewHolder(view);
        }

        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath)
        {
            holder.TryPrepareForReuse();

            var item = ViewModel.UpdateGolferItems[indexPath.Section].Items[indexPath.Item];

            if (holder is BasicTitleDetailXViewHolder basicViewHolder && item is SetupTeeMarkerItem teeItem)
            {
                basicViewHolder.TitleLabel.Text = teeItem.TeeNameText;
                basicViewHolder.DetailLabel.Text = teeItem.YardageTotalText;
            }

            // Tapping a row runs its item's Click, which makes the choice.
            holder.TryConfigure(item, true);
        }
    }
}
