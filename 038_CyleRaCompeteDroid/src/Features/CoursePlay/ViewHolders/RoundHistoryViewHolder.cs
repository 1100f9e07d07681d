/*
 * Holds a round history row, adding a score label to the base title and detail labels, inside a
 * swipe menu layout. Clicks on the right button and on the content area are forwarded to
 * RightAction and MainAction, which are read at click time. Dispose detaches both handlers.
 */
using System;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using Com.Teldazo.Smrv;

using AndroidX.ConstraintLayout.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
    public class RoundHistoryViewHolder : BasicTitleDetailXViewHolder
    {
        public TextView ScoreLabel => ItemView.FindViewById<TextView>(Resource.Id._scoreLabel);
        public LinearLayout ContentView => ItemView.FindViewById<LinearLayout>(Resource.Id._contentView);
        public SwipeHorizontalMenuLayout SwipeLayout => ItemView.FindViewById<SwipeHorizontalMenuLayout>(Resource.Id._swipeLayout);
        public ConstraintLayout RightButton => ItemView.FindViewById<ConstraintLayout>(Resource.Id._rightButton);

        public Action RightAction { get; set; }
        public Action MainAction { get; set; }

        public RoundHistoryViewHolder(View itemView) : base(itemView)
        {
            // Unlike the golfer row, this row leaves swiping on.
            SwipeLayout.SwipeEnable = true;

            RightButton.Click += RightButtonClick;

            ContentView.Click += ContentViewClick;
        }

        private void ContentViewClick(object sender, EventArgs e)
        {
            MainAction?.Invoke();
        }

        private void RightButtonClick(object sender, EventArgs e)
        {
            RightAction?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Exceptions while detaching are swallowed so that base.Dispose always runs.
                RightButton.Click -= RightButtonClick;

                ContentView.Click -= ContentViewClick;
            }
            catch { }

            base.Dispose(disposing);
        }
    }
}
