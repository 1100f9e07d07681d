using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Views
{
    /// <summary>
    /// A section header row of a list: one title label.
    /// </summary>
    public class RecyclerViewHeaderViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.TitleLabel);

        public RecyclerViewHeaderViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
