/*
 * Wraps a suggested-friends row view; it adds no lookups, binding or click handling.
 */
namespace CyleRa.Compete.Droid.Features.Competitions
{
    using Android.Views;
    using AndroidX.RecyclerView.Widget;

    public class SuggestedFriendsViewHolder : RecyclerView.ViewHolder
    {
        public SuggestedFriendsViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
