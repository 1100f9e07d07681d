/*
 * Shows a paged list of rounds as scorecard history rows and routes row taps and delete requests
 * to the owning fragment. Each view holder created here has its select and delete events bound to
 * this adapter. For selection the adapter turns the reported position into a RoundData; for
 * deletion it passes the bare position through.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.Scorecards
{
    public class ScorecardHistoryViewAdapter : RecyclerView.Adapter
    {
        private readonly BaseScorecardHistoryFragment _fragment;

        public PagedList<RoundData> Scorecards { get; set; }

        public ScorecardHistoryViewAdapter(BaseScorecardHistoryFragment fragment)
        {
            _fragment = fragment;
        }

        protected virtual void OnItemSelect(object sender, IntEventArgs args)
        {
            var position = args.Value;
            // The position indexes Scorecards.Data directly, so it must still match the list the
            // rows were bound from.
            var scorecard = Scorecards.Data[position];
            _fragment.OnSelectRound(scorecard);
        }

        protected virtual void OnItemDelete(object sender, IntEventArgs args)
        {
            _fragment.OnDeleteRoundPosition(args.Value);
        }

        /// <summary>
        /// While Scorecards is null the count is 0, so no row is bound.
        /// </summary>
        public override int ItemCount => Scorecards?.Data.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_scorecard_history_course_play, parent, false);

            var mViewHolder = new ScorecardHistoryItemViewHolder(view);
            // Handlers are attached once per created holder rather than on each bind, so recycled
            // holders do not collect duplicate subscriptions.
            mViewHolder.AdapterPositionSelectEvent += OnItemSelect;
            mViewHolder.OnDeletePositionEvent += OnItemDelete;
            return mViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var scorecard = Scorecards.Data[position];
            ScorecardItemViewUtil.SetUi(holder as ScorecardHistoryItemViewHolder, scorecard);
        }
    }
}
