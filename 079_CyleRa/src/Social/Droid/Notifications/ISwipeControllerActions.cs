/*
 * Notifications-side swipe callback contract, handed the swiped row's RecyclerView view holder.
 */
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Social.Droid.Notifications
{
    public interface ISwipeControllerActions
    {
        void OnRecyclerViewSwipedAction(RecyclerView.ViewHolder viewHolder);
    }
}
