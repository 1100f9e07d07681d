using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Checkout.Data;

namespace Cylera.Smart.Play.Droid.Checkout.Adapters
{
    /// <summary>
    /// The fee and total lines of an invoice or order, each a name with its amount.
    /// </summary>
    public class TotalInfoAdapter : RecyclerView.Adapter
    {
        protected readonly IList<TotalInfoItem> Items;

        public TotalInfoAdapter(IList<TotalInfoItem> items)
        {
            Items = items;
        }

        public override int ItemCount => Items?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_total_info_item, parent, false);
            return new TotalInfoViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as TotalInfoViewHolder).SetUi(Items[position]);
        }
    }

    public class TotalInfoViewHolder : RecyclerView.ViewHolder
    {
        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.total_info_title);
        protected TextView Value => ItemView.FindViewById<TextView>(Resource.Id.total_info_value);

        public TotalInfoViewHolder(View itemView) : base(itemView)
        {
        }

        public virtual void SetUi(TotalInfoItem item)
        {
            Title.Text = item?.Name;
            Value.Text = item?.Amount?.ToString();
        }
    }
}
