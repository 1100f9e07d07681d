/*
 * Lets suggestion rows be swiped left or right to dismiss them, drawing a red band behind each row
 * as it slides. The swiped holder is handed to the ISwipeControllerActions given to Initialize.
 * Initialize must run before swipes are drawn, since the paint is created there.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public class SwipeController : ItemTouchHelper.Callback
    {
        protected ISwipeControllerActions swipeControllerActions;
        protected Paint paint;

        public void Initialize(ISwipeControllerActions swipeControllerActions)
        {
            this.swipeControllerActions = swipeControllerActions;

            paint = new Paint();
            paint.Color = Color.Red;

        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            // Only person rows in the suggestions list can be swiped. The header panel and all
            // search results return 0, which allows no movement.
            if (recyclerView.GetAdapter() is FriendsSuggestionAdapter adapter && viewHolder is SearchGnProfileSummaryViewHolder)
            {
                return MakeMovementFlags(0, ItemTouchHelper.Left | ItemTouchHelper.Right);
            }

            return 0;
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // Drag reordering is disabled, because only swipe flags are ever set.
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            swipeControllerActions?.OnRecyclerViewSwipedAction(viewHolder);
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            var itemView = viewHolder.ItemView;

            // A positive dX is a rightward swipe, so the band runs from the row's left edge to x =
            // dX; for example, dX 120 paints up to x 120. A leftward swipe paints the last |dX|
            // pixels at the row's right edge.
            if (dX > 0)
            {
                c.DrawRect(itemView.Left, itemView.Top, dX, itemView.Bottom, paint);
            }
            else
            {
                c.DrawRect(itemView.Right + dX, itemView.Top, itemView.Right, itemView.Bottom, paint);
            }

            // The base call still translates the row itself by dX over the band.
            base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
        }
    }
}
