/*
 * Base view holder that turns a click anywhere on the item view into AdapterPositionSelectEvent,
 * carrying the holder's adapter position, so subclasses inherit row selection.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Droid.ViewHolders
{
    public class AdapterPositionSelectViewHolder : RecyclerView.ViewHolder, IAdapterPositionSelect
    {
        public event EventHandler<IntEventArgs> AdapterPositionSelectEvent;

        public AdapterPositionSelectViewHolder(View view) : base(view)
        {
            // AdapterPosition is read at click time, so it follows items that have moved since
            // binding.
            view.Click += (d, e) => AdapterPositionSelectEvent?.Invoke(this, new IntEventArgs(AdapterPosition));
        }
    }
}
