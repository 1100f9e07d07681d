/*
 * RecyclerView holder for a setup card whose rows are built elsewhere and placed in one
 * LinearLayout; each AddSubViews call replaces the whole set.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class SetupCardViewHolder : RecyclerView.ViewHolder
    {
        protected LinearLayout ItemsContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.container);

        public SetupCardViewHolder(View itemView)
            : base(itemView)
        {
        }

        public virtual void AddSubViews(List<View> views)
        {
            // Recycled holders still hold the previous card's rows, so without clearing, rows
            // would pile up on rebind.
            ItemsContainer.RemoveAllViews();

            foreach (var view in views)
            {
                ItemsContainer.AddView(view);
            }
        }
    }
}
