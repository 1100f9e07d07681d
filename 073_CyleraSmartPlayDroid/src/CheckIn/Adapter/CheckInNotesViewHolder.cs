/*
 * Binds a check-in notes list row: a plain title label and three web views that render HTML notes
 * from a WhatsNextNotesItem. SetUi stores the item, shows or hides each view according to whether
 * its text is blank, and loads the HTML. It then attaches tap listeners to the course and compete
 * notes that call back into the stored item. Taps are detected by CustomTouchListener, which fires
 * its Tapped action when a finger lifts from the view.
 */
using Android.Text.Method;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.CheckIn.Adapter
{
    /// <summary>
    /// View Holder with redesigned ui
    /// </summary>
    public class CheckInNotesViewHolder : RecyclerView.ViewHolder
    {
        protected TextView _titleLabel;
        protected WebView _mainNoteLabel;
        protected WebView _courseNoteLabel;
        protected WebView _competeNoteLabel;

        /// <summary>
        /// Item from the latest SetUi call. The tap lambdas read this field at tap time, so a
        /// recycled holder calls back into its newest item rather than the one bound when the
        /// listener was made.
        /// </summary>
        protected WhatsNextNotesItem _item;

        /// <inheritdoc/>
        public CheckInNotesViewHolder(View itemView) : base(itemView)
        {
            _titleLabel = itemView.FindViewById<TextView>(Resource.Id.whatsNextLabel);

            _mainNoteLabel = itemView.FindViewById<WebView>(Resource.Id.mainNoteLabel);
            _courseNoteLabel = itemView.FindViewById<WebView>(Resource.Id.courseNoteLabel);
            _competeNoteLabel = itemView.FindViewById<WebView>(Resource.Id.competeNoteLabel);
        }

        /// <summary>
        /// writes UI renderer with the item data
        /// </summary>
        public virtual void SetUi(WhatsNextNotesItem item)
        {
            _item = item;
            LoadText(_titleLabel, item?.Title);

            LoadHtmlContent(_mainNoteLabel, item?.MainNote);
            LoadHtmlContent(_courseNoteLabel, item?.CourseNote);
            LoadHtmlContent(_competeNoteLabel, item?.CompeteNote);
            // Each bind replaces the view's touch listener with a new one, so listeners do not
            // pile up as the holder is reused.
            _courseNoteLabel.SetOnTouchListener(new CustomTouchListener
            {
                Tapped = () =>
                {
                    _item?.CourseOnClick();
                }
            });

            _competeNoteLabel.SetOnTouchListener(new CustomTouchListener
            {
                Tapped = () =>
                {
                    _item?.CompeteOnClick();
                }
            });
        }

        /// <summary>
        /// perform safe assignment of text, to avoid null content assignment and unused view
        /// </summary>
        private void LoadText(TextView textView, string itemTitle)
        {
            // A null or whitespace-only title hides the label with Gone, so it takes no space in
            // the row. The text is still assigned either way.
            textView.Visibility = string.IsNullOrWhiteSpace(itemTitle) ? ViewStates.Gone : ViewStates.Visible;
            textView.Text = itemTitle;
        }

        /// <summary>
        /// perform safe assignment of htmlContent, to avoid null content assignment and unused view
        /// </summary>
        private void LoadHtmlContent(WebView webView, string htmlContent)
        {
            webView.Visibility = string.IsNullOrWhiteSpace(htmlContent) ? ViewStates.Gone : ViewStates.Visible;
            
            // The content is loaded whether or not the view was just hidden. It is loaded as
            // text/html in UTF-8, with null base and history URLs.
            webView.LoadDataWithBaseURL(null, htmlContent, "text/html", "utf-8", null);
        }
    }

    /// <summary>
    /// Touch listener that treats any finger-up event on the view as a tap. It does not check how
    /// far the finger moved, so lifting after a scroll also counts.
    /// </summary>
    public class CustomTouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        public System.Action Tapped { get; set; }

        public bool OnTouch(View v, MotionEvent e)
        {
            // A null event gives a null action, which does not equal Up, so it is ignored like any
            // down or move event.
            if (!(e?.Action == MotionEventActions.Up))
                return false;

            Tapped?.Invoke();

            // Returning false leaves the event unconsumed, so the web view still receives every
            // touch and handles it as usual.
            return false;
        }
    }
}
