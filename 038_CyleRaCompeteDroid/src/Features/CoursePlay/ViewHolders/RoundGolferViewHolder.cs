/*
 * Holds a golfer row inside a swipe menu layout, showing name, photo or initials, a badge, the tee
 * marker and the handicap. Clicks on the right button and on the content area are forwarded to
 * RightAction and MainAction. Both actions are read at click time, so they can be reassigned on
 * every bind. The handlers are named virtual methods, which lets subclasses change them and lets
 * Dispose detach them.
 */
using System;
using CyleRa.Compete.Droid.Views;
using Cylera.AmazingViews.Droid;
using Android.Views;
using Android.Widget;
using Com.Teldazo.Smrv;
using AndroidX.ConstraintLayout.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders
{
	public class RoundGolferViewHolder : BasicXViewHolder
    {
        public TextView UserNameLabel => ItemView.FindViewById<TextView>(Resource.Id._userNameLabel);
        public ImageView UserImageView => ItemView.FindViewById<ImageView>(Resource.Id._photoImageView);
        public TextCircleView UserInitialsLabel => ItemView.FindViewById<TextCircleView>(Resource.Id._initialsView);
		public FrameLayout BadgeContainer => ItemView.FindViewById<FrameLayout>(Resource.Id._badgeContainer);
		public ImageView BadgeImageView => ItemView.FindViewById<ImageView>(Resource.Id._badgeImageView);
        public TextView TeeMarkerLabel => ItemView.FindViewById<TextView>(Resource.Id._teeMarkerLabel);
        public TextView HandicapLabel => ItemView.FindViewById<TextView>(Resource.Id._handicapLabel);
        public SwipeHorizontalMenuLayout SwipeLayout => ItemView.FindViewById<SwipeHorizontalMenuLayout>(Resource.Id._swipeLayout);
        public ConstraintLayout RightButton => ItemView.FindViewById<ConstraintLayout>(Resource.Id._rightButton);
        public LinearLayout ContentView => ItemView.FindViewById<LinearLayout>(Resource.Id._contentView);

        public Action RightAction { get; set; }
        public Action MainAction { get; set; }

        public RoundGolferViewHolder(View itemView) : base(itemView)
        {
            // Turns off swiping on the row's swipe layout.
            SwipeLayout.SwipeEnable = false;

            RightButton.Click += RightButtonClick;

            ContentView.Click += ContentViewClick;
        }

        protected virtual void RightButtonClick(object sender, EventArgs e)
        {
            RightAction?.Invoke();
        }

        protected virtual void ContentViewClick(object sender, EventArgs e)
        {
            MainAction?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Any exception while detaching, such as a failed view lookup during teardown, is
                // swallowed so that base.Dispose still runs.
                RightButton.Click -= RightButtonClick;

                ContentView.Click -= ContentViewClick;
            }
            catch { }

            base.Dispose(disposing);
        }
    }
}
