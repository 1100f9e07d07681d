/*
 * Watches a RecyclerView's scrolling and raises OnScrollToBottomEvent when a downward scroll
 * brings the last adapter item into view. Events are throttled so they are at least
 * MinSecondsBetweenEvent apart. The RecyclerView constructor installs a LinearLayoutManager and
 * registers this listener. Bottom detection only runs when the list uses a LinearLayoutManager.
 */
using System;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public class ListBottomDetector : RecyclerView.OnScrollListener
    {
        /// <summary>
        /// Starts at DateTime's minimum value, so the first time the bottom is reached the event
        /// fires at once.
        /// </summary>
        private DateTime _nextBottomLoadTime;
        public event EventHandler OnScrollToBottomEvent;

        public int MinSecondsBetweenEvent
        {
            get { return _minSecondsBetweenEvent; }
            set
            {
                // Negative values are ignored and the previous value is kept; the default is 1
                // second.
                if (value >= 0)
                {
                    _minSecondsBetweenEvent = value;
                }
            }
        }
        private int _minSecondsBetweenEvent = 1;


        public ListBottomDetector()
        {
        }

        public ListBottomDetector(RecyclerView recyclerView)
        {
            var layoutManager = new LinearLayoutManager(recyclerView.Context);
            // Replaces any layout manager the view already had.
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.AddOnScrollListener(this);
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // Only scrolls toward the end of the list (positive dy) are checked.
            if (dy > 0)
            {
                var visibleItemCount = recyclerView.ChildCount;
                var totalItemCount = recyclerView.GetAdapter().ItemCount;

                var lm = recyclerView.GetLayoutManager();
                if (lm is LinearLayoutManager)
                {
                    var linearLayoutManager = lm as LinearLayoutManager;
                    var pastVisiblesItems = linearLayoutManager.FindFirstVisibleItemPosition();
                    // Example: with 20 items, the first visible item at position 12 and 8 attached
                    // children, 8 + 12 = 20 ≥ 20, so the event fires.
                    if ((visibleItemCount + pastVisiblesItems) >= totalItemCount)
                    {
                        OnScrollToBottom();
                    }
                }
            }
        }

        protected void OnScrollToBottom()
        {
            if (DateTime.Now > _nextBottomLoadTime)
            {
                _nextBottomLoadTime = DateTime.Now.AddSeconds(MinSecondsBetweenEvent);
                // Raised with null sender and null args.
                OnScrollToBottomEvent?.Invoke(null, null);
            }
        }
    }
}
