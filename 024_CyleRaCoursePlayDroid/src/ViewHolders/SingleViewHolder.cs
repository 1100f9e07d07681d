/*
 * Generic holder that wraps a single view and exposes it with its concrete type, so adapters can
 * reach it without casting.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class SingleViewHolder<T> : RecyclerView.ViewHolder where T: View
    {
          public readonly T View;
        public SingleViewHolder(T view) : base(view)
        {
            View = view;
        }
    }
}
