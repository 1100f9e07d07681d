/*
 * Binds each RoundData in the owning fragment's paged list to a scorecard row, and passes row taps
 * and delete requests back to that fragment. The fragment owns Scorecards. It replaces the list
 * when new history arrives and removes deleted items directly from its Data, so the adapter reads
 * the list but does not change it.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Droid.Scorecards;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using Android.Content.Res;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Droid.ViewHolders;

namespace CyleRa.Droid.CoursePlayM
{
    public class ScorecardHistoryViewAdapter : RecyclerView.Adapter
    {
        private readonly BaseScorecardHistoryFragment _fragment;
        public PagedList<RoundData> Scorecards { get; set; }

        public ScorecardHistoryViewAdapter(BaseScorecardHistoryFragment fragment)
        {
            this._fragment = fragment;
        }

        protected virtual void OnItemSelect(object sender, IntEventArgs args)
        {
            // A tap resolves the round here by position. A delete passes only the position, and
            // the fragment removes the item after confirmation.
            RoundData round = Scorecards.Data[args.Value];
            _fragment.OnSelectRound(round);
        }

        protected virtual void OnItemDelete(object sender, IntEventArgs args)
        {
            _fragment.OnDeleteRoundPosition(args.Value);
        }

        /// <summary>
        /// Reports zero rows until the fragment has set a history.
        /// </summary>
        public override int ItemCount => Scorecards?.Data.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.scorecard_item, parent, false);
            ScorecardHistoryItemViewHolder holder = new ScorecardHistoryItemViewHolder(view);
            // Handlers are attached once for each created holder; later binds reuse them.
            holder.AdapterPositionSelectEvent += OnItemSelect;
            holder.OnDeletePositionEvent += OnItemDelete;
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            RoundData round = Scorecards.Data[position];

            ScorecardItemViewUtil.SetUi(holder as ScorecardHistoryItemViewHolder, round);

            // The brand tint and the primary text style are applied again on every bind, after
            // SetUi has filled the row.
            holder.ItemView.FindViewById(Resource.Id.scorecard_item_background).BackgroundTintList = ColorStateList.ValueOf(DroidColors.BrandPrimary);
            var scoresTextView = holder.ItemView.FindViewById<Android.Widget.TextView>(Resource.Id.scorecard_item_score_textview);
            TextViewStyles.SetPrimaryStyleNoButtons(scoresTextView);
        }
    }
}
