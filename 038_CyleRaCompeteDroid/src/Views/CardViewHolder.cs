/*
 * Recycler view holder whose card content is a list of views placed into its items container.
 * AddSubViews empties the container before adding, so binding a recycled holder again replaces the
 * old views instead of appending to them. The container is looked up by ID on every access.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Views
{
    public class CardViewHolder : RecyclerView.ViewHolder
    {
        protected LinearLayout ItemsContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.items_container);

        public CardViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void AddSubViews(IList<View> views)
        {
            ItemsContainer.RemoveAllViews();
            foreach (View view in views)
            {
                ItemsContainer.AddView(view);
            }
        }
    }
}
