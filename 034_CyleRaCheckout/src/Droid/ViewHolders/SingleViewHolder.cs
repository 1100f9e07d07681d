/*
 * Wraps a single view as a list item and runs OnClickAction, if set, whenever that view is
 * clicked.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using System;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class SingleViewHolder<V> : RecyclerView.ViewHolder where V : View
    {
        public readonly V View;

        public Action OnClickAction { protected get; set; }

        public SingleViewHolder(V v) : base(v)
        {
            View = v;
            View.Click += OnClick;
        }

        protected virtual void OnClick(object sender, EventArgs e)
        {
            OnClickAction?.Invoke();
        }
    }
}
