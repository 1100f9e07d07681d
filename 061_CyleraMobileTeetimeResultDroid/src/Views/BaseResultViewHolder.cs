/*
 * Base row holder that forwards clicks on an optional sub-view to a settable Click action.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public class BaseResultViewHolder : RecyclerView.ViewHolder
    {
        public View Selectable { get; set; }
        public Action Click { private get; set; }

        public BaseResultViewHolder(View itemView, int selectableId) : base(itemView)
        {
            Selectable = itemView.FindViewById(selectableId);
            // If the layout lacks the view with selectableId, the row has no click wiring.
            if (Selectable != null)
            {
                Selectable.Click += (sender, args) =>
                {
                    // Click is read when the tap happens, so it can be set or replaced after
                    // construction.
                    Click?.Invoke();
                };
            }
        }
    }
}
