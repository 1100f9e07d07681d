/*
 * A RecyclerView row holder whose Space property looks up the layout's FrameLayout with the id
 * space again on every read, so the holder itself keeps no view reference.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Common.ViewHolders
{
    public class VerticalSpaceViewHolder : RecyclerView.ViewHolder
    {
        public FrameLayout Space => ItemView.FindViewById<FrameLayout>(Resource.Id.space);

        public VerticalSpaceViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
