using System.Collections.Generic;

using AndroidX.RecyclerView.Widget;
using Android.Views;

using FFImageLoading;
using FFImageLoading.Transformations;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    /// <summary>
    /// Inner list of a game card: the column header row, then one row per golfer on the stage.
    /// </summary>
    public class ScorecardGameChallengePlayersAdapter : RecyclerView.Adapter
    {
        private IList<ViewItem> items;

        public ScorecardGameChallengePlayersAdapter(IList<ViewItem> items)
        {
            this.items = items;
        }

        public override int ItemCount => items?.Count ?? 0;

        public override int GetItemViewType(int position)
        {
            return items[position] is GameLeaderBoardEntryHeaderItem
                ? Resource.Layout.RV_Row_Leaderboard_Header_Item
                : Resource.Layout.RV_Row_Leaderboard_Item;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.RV_Row_Leaderboard_Header_Item)
            {
                return new LeaderboardHeaderItemViewHolder(view);
            }

            return new LeaderboardItemViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is LeaderboardHeaderItemViewHolder headerHolder && items[position] is GameLeaderBoardEntryHeaderItem header)
            {
                headerHolder.PosHeaderLabel.Text = header.PositionLabelText;
                headerHolder.PlayerHeaderLabel.Text = header.PlayersLabelText;
                headerHolder.ThruHeaderLabel.Text = header.ThruLabelText;
                headerHolder.ToParHeaderLabel.Text = header.ScoreLabelText;
            }

            if (holder is LeaderboardItemViewHolder golferHolder && items[position] is GameLeaderBoardEntryGolferItem golfer)
            {
                golferHolder.PositionLabel.Text = golfer.PositionText;
                golferHolder.FullNameLabel.Text = golfer.ShortNameText;
                golferHolder.Initials.SetValue(golfer.InitialsText);
                golferHolder.ThruLabel.Text = golfer.ThruText;
                golferHolder.ToParLabel.Text = golfer.ScoreText;
                golferHolder.HcpLabel.Visibility = ViewStates.Gone;

                if (!string.IsNullOrWhiteSpace(golfer.UserPhotoUrl))
                {
                    ImageService.Instance.LoadUrl(golfer.UserPhotoUrl).Transform(new CircleTransformation()).Into(golferHolder.ProfileImg);
                }
            }
        }
    }
}
