/*
 * Holds a challenge-invites row: title and description labels plus a container that receives one
 * child view per challenge.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    public class RoundSetupChallengeInviteViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title => ItemView.FindViewById<TextView>(Resource.Id.txtViewTitle);
        public TextView Description => ItemView.FindViewById<TextView>(Resource.Id.txtViewDesc);
        public LinearLayout ItemsContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.itemsContainer);

        public RoundSetupChallengeInviteViewHolder(View itemView) : base(itemView)
        {
        }

        /// <summary>
        /// Removes any existing rows first, so rebinding a recycled holder shows only the given
        /// views, in list order.
        /// </summary>
        public void AddSubViews(List<View> views)
        {
            ItemsContainer.RemoveAllViews();

            foreach (var view in views)
            {
                ItemsContainer.AddView(view);
            }
        }
    }
}
