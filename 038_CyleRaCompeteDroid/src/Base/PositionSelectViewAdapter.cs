using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// List adapter over plain items: rows are inflated from the subclass's layout and a tapped
    /// row hands its item to OnItemSelect.
    /// </summary>
    public abstract class PositionSelectViewAdapter<T> : RecyclerView.Adapter
    {
        public IList<T> Items { get; set; }

        public override int ItemCount => Items?.Count ?? 0;

        protected abstract int GetLayoutResId(int viewType);

        protected abstract AdapterPositionViewHolder CreateViewHolder(View view, int viewType);

        protected abstract void OnItemSelect(T t);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(GetLayoutResId(viewType), parent, false);
            var holder = CreateViewHolder(view, viewType);
            holder.PositionSelected += (sender, position) =>
            {
                if (position >= 0 && position < ItemCount)
                {
                    OnItemSelect(Items[position]);
                }
            };
            return holder;
        }
    }

    /// <summary>
    /// Row holder that tells which adapter position was tapped, read at tap time.
    /// </summary>
    public class AdapterPositionViewHolder : RecyclerView.ViewHolder
    {
        public event EventHandler<int> PositionSelected;

        public AdapterPositionViewHolder(View view) : base(view)
        {
            view.Click += (sender, e) => PositionSelected?.Invoke(this, AdapterPosition);
        }
    }
}
