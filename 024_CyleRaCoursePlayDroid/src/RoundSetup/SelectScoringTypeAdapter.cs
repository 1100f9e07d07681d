/*
 * Adapter listing the scoring types offered for the number of players in the round: the user plus
 * the friends in play. Tapping a row passes that type to SelectScoringTypeFragment. Tapping the
 * row's end image asks ScoringSummaryConfig for that type's summary HTML and shows it when it is
 * not blank. The type now chosen in ScoringSettings is drawn in the disabled text color.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Scoring;
using CyleRa.CoursePlay.Service;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SelectScoringTypeAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Owning dialog; supplies the player count and manager and receives selections and summary
        /// requests.
        /// </summary>
        private readonly SelectScoringTypeFragment Fragment;

        public SelectScoringTypeAdapter(SelectScoringTypeFragment fragment)
        {
            Fragment = fragment;
        }

        /// <summary>
        /// Recomputed on each access from the current friend count plus one for the user; positions
        /// index into it, so the count must not change between binding and a tap.
        /// </summary>
        protected IList<ScoringTypeEnum> ScoringTypes => ScoringType.GetSupportedScorings(Fragment.FriendsInPlayCount + 1);

        protected virtual void OnPositionSelect(object sender, IntEventArgs args)
        {
            // The event value is the tapped adapter position, used as an index into the supported
            // list.
            ScoringTypeEnum typeEnum = ScoringTypes[args.Value];
            Fragment.OnScoringTypeSelect(typeEnum);
        }

        private void OnExplainScoring(object sender, EventArgs args)
        {
            // The position comes from the holder's current AdapterPosition rather than the
            // position it was bound at.
            int position = (sender as ScoringSelectInfoViewHolder).AdapterPosition;
            string html = ScoringSummaryConfig.GetScoringSummary.Invoke(ScoringTypes[position]);
            if (!string.IsNullOrWhiteSpace(html))
            {
                Fragment.ShowScoringSummary(html);
            }
        }

        public override int ItemCount => ScoringTypes.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater
                .From(parent.Context)
                .Inflate(Resource.Layout.item_scoring_select_info_course_play, parent, false);
            var viewHolder = new ScoringSelectInfoViewHolder(itemView);
            viewHolder.AdapterPositionSelectEvent += OnPositionSelect;
            viewHolder.OnEndImageClickEvent += OnExplainScoring;
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as ScoringSelectInfoViewHolder;
            viewHolder.Text = ScoringType.GetDisplayName(ScoringTypes[position]);
            // A row counts as selected when its type equals the key of the type now in
            // ScoringSettings.
            UpdateViewSelection(viewHolder, 
                Fragment.RoundSetupManager.ScoringSettings.ScoringType.Key == ScoringTypes[position]);
        }

        protected virtual void UpdateViewSelection(ScoringSelectInfoViewHolder viewHolder, bool isSelected)
        {
            // The current choice is drawn in ControlDisabled and the rest in TextDark.
            viewHolder.StartView.SetTextColor(isSelected ? DroidColors.ControlDisabled : DroidColors.TextDark);
        }
    }
}
