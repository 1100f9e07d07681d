/*
 * Callback contract that receives the RecyclerView view holder of a swiped row.
 */
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public interface ISwipeControllerActions
    {
       void OnRecyclerViewSwipedAction(RecyclerView.ViewHolder viewHolder);
    }
}
