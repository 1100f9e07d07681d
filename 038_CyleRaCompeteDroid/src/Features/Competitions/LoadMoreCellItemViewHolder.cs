using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The trailing cell of a paged list; the adapter asks for the next page when it is bound.
    /// </summary>
    public class LoadMoreCellItemViewHolder : RecyclerView.ViewHolder
    {
        public LoadMoreCellItemViewHolder(View itemView)
            : base(itemView)
        {
        }
    }
}
