/*
 * Binds a mixed list of stats rows to a RecyclerView, using each row's layout resource id as its
 * view type. GetItemViewType maps the item's class to a layout, OnCreateViewHolder inflates that
 * layout and picks the matching holder, and OnBindViewHolder matches the holder and casts the item
 * for it. An unknown item or view type throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.Stats;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    public class StatsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Replaced wholesale by its owner, who must notify the adapter afterwards; null shows zero
        /// rows.
        /// </summary>
        public IList<StatsItemBase> items;


        public override int ItemCount => items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The holder type was chosen from the item's class, so each cast matches. A holder
            // matching no case is left unbound.
            switch (holder)
            {
                case StatsBreakdownViewHolder userBreakdownViewHolder:
                    userBreakdownViewHolder.SetUI(items[position] as StatsItemBreakdownRow);
                    break;
                case StatsSectionHeaderViewHolder userSectionHeaderViewHolder:
                    // The flag tells the header whether it is the first row in the list.
                    userSectionHeaderViewHolder.SetUi(items[position] as StatsItemSectionHeader, position == 0);
                    break;
                case StatsScoreAverageViewHolder userScoreAverageViewHolder:
                    userScoreAverageViewHolder.SetUi(items[position] as StatsItemScoreAverageRow);
                    break;
                case StatsScoreChartViewHolder userScoreChartViewHolder:
                    userScoreChartViewHolder.SetUi(items[position] as StatsItemChartRow);
                    break;
                case StatsScoresViewHolder userScoresViewHolder:
                    userScoresViewHolder.SetUi(items[position] as StatsItemScoresPercRow);
                    break;
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = items[position];

            // Adding a row type needs matching entries here, in OnCreateViewHolder and in
            // OnBindViewHolder.
            return item switch
            {
                StatsItemBreakdownRow _ => Resource.Layout.cell_stats_breakdown_row,
                StatsItemSectionHeader _ => Resource.Layout.cell_stats_section_header,
                StatsItemScoreAverageRow _ => Resource.Layout.cell_user_stats_score_average_row,
                StatsItemChartRow _ => Resource.Layout.cell_user_stats_chart_row,
                StatsItemScoresPercRow _ => Resource.Layout.cell_user_stats_scores_perc_row,
                _ => throw new NotSupportedException("Unsupported item: " + item.GetType())
            };
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is itself a layout id, so it can be inflated before the holder is
            // chosen.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.cell_stats_breakdown_row)
                return new StatsBreakdownViewHolder(view);

            if (viewType == Resource.Layout.cell_stats_section_header)
                return new StatsSectionHeaderViewHolder(view);

            if (viewType == Resource.Layout.cell_user_stats_score_average_row)
                return new StatsScoreAverageViewHolder(view);

            if (viewType == Resource.Layout.cell_user_stats_chart_row)
                return new StatsScoreChartViewHolder(view);

            if (viewType == Resource.Layout.cell_user_stats_scores_perc_row)
                return new StatsScoresViewHolder(view);

            throw new NotSupportedException($"Unsupported viewType: {viewType}");
        }
    }
}
