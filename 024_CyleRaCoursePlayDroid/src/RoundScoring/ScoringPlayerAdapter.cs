/*
 * Binds the round's players to golfer summary rows for one hole and opens the score entry bottom
 * sheet when a row is tapped. The player list is read from the round once, in the constructor.
 * Images come through the owning fragment's image service. The dialog gets the player id, hole
 * number, row position and name, so it can target the right score.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundScoring;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.CoursePlay.Scoring.Score;
using System;
using CyleRa.Mobile.ImageService;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
    public class ScoringPlayerAdapter : RecyclerView.Adapter
    {
        public IList<IPlayer> players;
        int holeNumber;
        GpsRoundHoleScoringFragment fragment;

        /// <summary>
        /// A null player list shows as an empty list instead of throwing.
        /// </summary>
        public override int ItemCount => players?.Count ?? 0;

        /// <summary>
        /// Read through the fragment on each use, and null when the fragment's activity does not
        /// provide an image service.
        /// </summary>
        public IGolferImageService ImageService => fragment.ImageService;

        IGpsRound Round { get; set; }

        public ScoringPlayerAdapter(int holeNumber, IGpsRound round, GpsRoundHoleScoringFragment fragment)
        {
            this.holeNumber = holeNumber;
            this.players = round.Players;
            this.fragment = fragment;
            Round = round;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ScoringGolferViewHolder;
            var player = players[position];
            viewHolder.Player = player;
            GolferSummaryViewUtil.SetPlayerUi(viewHolder, Round, holeNumber, viewHolder.Player, Round.IsHandicapScoring);
            // Row 0 takes its image from GetGolferImageUrl and every other row from
            // GetGolferFriendImageUrl by player id. With no image service the URL is null.
            viewHolder.GolferImageUrl = (position == 0 ? ImageService?.GetGolferImageUrl() : ImageService?.GetGolferFriendImageUrl(player.Id));

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                                                        .Inflate(Resource.Layout.item_golfer_summary_course_play_plus_separator, parent, false);
            var viewHolder = new ScoringGolferViewHolder(itemView, ImageService?.BitmapImageService);
            // Each holder is wired to OnSelectPlayer once, at creation; the player it reports is
            // whichever was last bound to it.
            viewHolder.OnClickEvent += OnSelectPlayer;
            var golfImageView = viewHolder.ItemView.FindViewById<ImageView>(Resource.Id.golfer_image);
            ImageViewStyles.SetGolferPrimaryStyle(golfImageView);
            return viewHolder;
        }

        protected virtual void OnSelectPlayer(object sender, EventArgs args)
        {
            var scoringPlayerViewHolder = (sender) as ScoringGolferViewHolder;
            var player = scoringPlayerViewHolder.Player;
            // AdapterPosition is read at tap time, so it reflects the row's current place in the
            // list.
            var dialog = AddScoringBottomSheetDialogFragment.NewInstance(player.Id, holeNumber, scoringPlayerViewHolder.AdapterPosition, player.Name);
            dialog.Show(fragment.FragmentManager, AddScoringBottomSheetDialogFragment.TagName);
        }
    }
}
