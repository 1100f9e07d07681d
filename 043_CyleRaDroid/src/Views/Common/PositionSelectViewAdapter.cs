using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Droid.Views
{
    /// <summary>
    /// A list of items, one row each; tapping a row selects the item at the row's position.
    /// </summary>
    public abstract class PositionSelectViewAdapter<T> : RecyclerView.Adapter
    {
        public List<T> Data { get; set; }

        public override int ItemCount => Data?.Count ?? 0;

        protected abstract void OnItemSelect(T t);

        protected abstract int GetLayoutResId(int viewType);

        protected abstract AdapterPositionViewHolder CreateViewHolder(View view, int viewType);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(GetLayoutResId(viewType), parent, false);
            var holder = CreateViewHolder(view, viewType);
            view.Click += (sender, e) => OnItemSelect(Data[holder.AdapterPosition]);
            return holder;
        }
    }

    /// <summary>
    /// A row that knows its position in the adapter.
    /// </summary>
    public class AdapterPositionViewHolder : RecyclerView.ViewHolder
    {
        public AdapterPositionViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
