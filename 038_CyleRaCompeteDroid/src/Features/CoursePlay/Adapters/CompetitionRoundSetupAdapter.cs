/*
 * Extends the round-setup list adapter with one extra row kind, a competition header, and passes
 * every other row back to the base adapter. The three overrides work together through the view
 * type. GetItemViewType returns the header's layout resource id. OnCreateItemViewHolder inflates
 * that id and wraps it in the header view holder. OnBindItemViewHolder then fills that holder from
 * the CompetitionHeaderItem at the same position. All three read items from the view model's
 * RoundSetupItems list, which the base class also uses.
 */
using System;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
using CyleRa.Compete.Droid.Library.Adapters.SectionedRecyclerView;
using CyleRa.Compete.Droid.Util;
using static Android.Content.ClipData;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class CompetitionRoundSetupAdapter : RoundSetupAdapter
    {
        public CompetitionRoundSetupAdapter(RoundSetupViewModel viewModel) : base(viewModel)
        {
        }

        public override int GetItemViewType(IndexPath indexPath)
        {
            // Looks the item up by indexPath.Item alone, so the section part of the path plays no
            // role in picking the item.
            var item = ViewModel.RoundSetupItems[indexPath.Item];
            if(item is CompetitionHeaderItem competitionHeaderItem)
            {
                // The layout id doubles as the view type, and OnCreateItemViewHolder relies on
                // this when it inflates viewType directly.
                return Resource.Layout.ViewRoundSetupCompetitionHeaderItem;
            }
            return base.GetItemViewType(indexPath);
        }

        public override RecyclerView.ViewHolder OnCreateItemViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // Inflates before the switch, treating viewType as a layout id. In the default case
            // the base method is called with the same arguments and builds its own holder.
            var view = Android.Views.LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            switch(viewType)
            {
                case var layout when layout == Resource.Layout.ViewRoundSetupCompetitionHeaderItem:
                    return new RoundSetupCompetitionHeaderViewHolder(view);
                default:
                    return base.OnCreateItemViewHolder(parent, viewType);
            }
        }


        public override void OnBindItemViewHolder(RecyclerView.ViewHolder holder, IndexPath indexPath)
        {
            var item = ViewModel.RoundSetupItems[indexPath.Item];
            if (item is CompetitionHeaderItem competitionHeaderItem)
            {
                // If a header item is paired with a holder of some other type, nothing is bound.
                if (holder is RoundSetupCompetitionHeaderViewHolder competitionHeaderViewHolder)
                {
                    // Clears the holder before new values go in, because RecyclerView hands back
                    // holders that showed an earlier item.
                    competitionHeaderViewHolder.TryPrepareForReuse();

                    // A null or empty URL skips the image load entirely.
                    if (!String.IsNullOrEmpty(competitionHeaderItem.LocationImageUrl))
                    {
                        FFImageLoading.ImageService.Instance.LoadUrl(competitionHeaderItem.LocationImageUrl).Into(competitionHeaderViewHolder.LocationImageView);
                    }

                    competitionHeaderViewHolder.DateLabel.Text = competitionHeaderItem.CompetitionDateText;
                    competitionHeaderViewHolder.LocationLabel.Text = competitionHeaderItem.LocationNameText;
                    competitionHeaderViewHolder.NameLabel.Text = competitionHeaderItem.CompetitionNameText;
                    competitionHeaderViewHolder.GameFormatLabel.Text = competitionHeaderItem.GameFormatText;
                    competitionHeaderViewHolder.HostedByLabel.Text = competitionHeaderItem.HostedByText;

                    // Runs only after every label is set, so the layout is refreshed against the
                    // final text.
                    competitionHeaderViewHolder.TryRefreshLayout();
                }
            }
            else
            {
                base.OnBindItemViewHolder(holder, indexPath);
            }
        }
    }
}
