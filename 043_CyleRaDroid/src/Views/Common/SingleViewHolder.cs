/*
 * Wraps one view in a RecyclerView holder and runs the settable OnClickAction on each click;
 * subclasses can override OnClick.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.Views.Common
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
