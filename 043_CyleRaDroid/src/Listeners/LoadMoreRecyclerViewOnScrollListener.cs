/*
 * Raises LoadMoreRequested from a RecyclerView scroll callback once the last adapter item is
 * within the visible window, so a caller can append the next page.
 */
using AndroidX.RecyclerView.Widget;
using System;

namespace CyleRa.Droid.Listeners
{
    public class LoadMoreRecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        LinearLayoutManager LayoutManager;

        public LoadMoreRecyclerViewOnScrollListener(LinearLayoutManager layoutManager)
        {
            LayoutManager = layoutManager;
        }

        public event EventHandler LoadMoreRequested;

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // Counts the attached child views, which can include partly visible rows.
            var visibleItemCount = recyclerView.ChildCount;
            var totalItemCount = recyclerView.GetAdapter().ItemCount;
            var firstVisibleItemPosition = LayoutManager.FindFirstVisibleItemPosition();

            // Example: 5 children, first visible position 15, 20 items gives 20 >= 20, so the
            // event fires. It fires again on each later scroll callback while this still holds.
            if (visibleItemCount + firstVisibleItemPosition >= totalItemCount)
            {
                LoadMoreRequested?.Invoke(this, null);
            }
        }
    }
}
