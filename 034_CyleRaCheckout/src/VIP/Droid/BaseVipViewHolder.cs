/*
 * Base holder for VIP list rows. A click on the row view calls OnClick with the holder's current
 * adapter position, and PrepareForReuse lets subclasses clear their views when they are recycled.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipViewHolder : RecyclerView.ViewHolder
    {
        public Action<int> OnClick;

        public BaseVipViewHolder(View itemView) : base(itemView)
        {
            itemView.Click += (sender, e) =>
            {
                OnClick?.Invoke(AdapterPosition);
            };
        }

        public virtual void PrepareForReuse() { }
    }
}
