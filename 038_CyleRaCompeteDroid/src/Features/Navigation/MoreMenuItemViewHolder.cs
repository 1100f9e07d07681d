using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid.Features.Navigation
{
    /// <summary>
    /// A row of the "more" menu: the title of the feature it opens.
    /// </summary>
    public class MoreMenuItemViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title => ItemView.FindViewById<TextView>(Resource.Id.textViewMoreMenuItemTitle);

        public MoreMenuItemViewHolder(View itemView) : base(itemView)
        {
        }

        public void SetUi(BottomNavigationItem item)
        {
            Title.Text = item.FeatureItem.GetDescription();
        }
    }
}
