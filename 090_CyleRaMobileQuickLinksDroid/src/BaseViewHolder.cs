/*
 * Base holder that passes taps on its whole item view to an assignable callback, along with the
 * holder's adapter position at the moment of the tap.
 */
using System;
using Android.Views;
using Android.Support.V7.Widget;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public abstract class BaseViewHolder : RecyclerView.ViewHolder
    {
        public Action<int> OnClick;

        public BaseViewHolder(View itemView) : base(itemView)
        {
            itemView.Click += (sender, e) =>
            {
                this.OnClick?.Invoke(this.AdapterPosition);
            };
        }

        public virtual void PrepareForReuse()
        {
            //no-op
        }
    }
}
