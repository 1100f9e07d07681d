/*
 * Lets friend-request and invite rows be swiped away left or right, and paints a red strip in the
 * area the row uncovers. Each completed swipe is handed to the ISwipeControllerActions passed to
 * Initialize. Initialize must be called before use because it also creates the Paint.
 */
using Android.Graphics;
using CyleRa.Social.Droid.Notifications.Adapters;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Notifications
{
	public class SwipeController : ItemTouchHelper.Callback
	{
		protected ISwipeControllerActions swipeControllerActions;
		protected Paint paint;
		public SwipeController()
		{
		}

		public void Initialize(ISwipeControllerActions swipeControllerActions)
		{
			this.swipeControllerActions = swipeControllerActions;

			paint = new Paint();
			paint.Color = Color.Red;

		}

		public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{
			// Other holders get flags of 0, so header, empty and load-more rows can't be swiped,
			// and no drag directions are given.
			var swipeFlags = viewHolder is FriendRequestNotificationViewHolder || viewHolder is InvitePlayNotificationViewHolder  ? MakeMovementFlags(0, ItemTouchHelper.Left | ItemTouchHelper.Right) : 0;
			return swipeFlags;
		}

		public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
		{
			// Do nothing
			return false;
		}

		public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
		{
			swipeControllerActions?.OnRecyclerViewSwipedAction(viewHolder);
		}

		public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
		{
			var itemView = viewHolder.ItemView;

			// Draw rectangle
			if (dX > 0)
			{
				// A positive dX means a right swipe, so the strip fills from the left edge to dX.
				// Otherwise it fills from Right + dX to Right, which has zero width when dX is 0.
				c.DrawRect(
					 itemView.Left,
					 itemView.Top,
					 dX,
					 itemView.Bottom,
					 paint);
			}
			else
			{
				c.DrawRect(
					 itemView.Right + dX,
					 itemView.Top,
					 itemView.Right,
					 itemView.Bottom,
					 paint);
			}
			// The base call moves the row by dX after the strip has been drawn.
			base.OnChildDraw(c, recyclerView, viewHolder, dX, dY, actionState, isCurrentlyActive);
		}
	}
}
