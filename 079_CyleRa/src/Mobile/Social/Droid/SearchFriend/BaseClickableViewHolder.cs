/*
 * Turns a tap on one child view of a list row into a Click event that carries the row's adapter
 * position. Rows whose layout lacks that child never raise it.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public class BaseClickableViewHolder : RecyclerView.ViewHolder
    {
        public event EventHandler<int> Click;

        protected View selectable;

        public BaseClickableViewHolder(int selectableId, View itemView) : base(itemView)
        {
            selectable = itemView.FindViewById(selectableId);
            if (selectable != null)
            {
                selectable.Click += OnClick;
            }
        }

        public virtual void OnClick(object sender, EventArgs e)
        {
            // The position is read when the tap happens, not when the row was bound, so a recycled
            // holder reports the index it currently occupies.
            Click?.Invoke(sender, AdapterPosition);
        }
    }

}
