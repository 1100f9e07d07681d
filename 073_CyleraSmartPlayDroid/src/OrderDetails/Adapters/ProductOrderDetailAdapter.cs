/*
 * Supplies a RecyclerView with rows for a list of product items, all drawn with one layout and
 * bound through ProductOrderDetailViewHolder.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Products.Data;
using System.Collections.Generic;

namespace Cylera.Smart.Play.Droid.OrderDetails.Adapters
{
  public class ProductOrderDetailAdapter:RecyclerView.Adapter
  {

    public IList<BaseProductItem> Items { get; }

    public ProductOrderDetailAdapter(IList<BaseProductItem> items)
    {
      Items = items;
    }

    /// <summary>
    /// A null list yields zero rows instead of an exception.
    /// </summary>
    public override int ItemCount => Items?.Count ?? 0;

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      var item = Items[position];
      var vHolder = holder as ProductOrderDetailViewHolder;
      vHolder.SetUi(item as ProductItem);
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      // viewType carries the layout resource id returned by GetItemViewType, so it is inflated
      // directly; attachToRoot is false because the RecyclerView attaches the row itself.
      var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
      return new ProductOrderDetailViewHolder(view);
    }

    public override int GetItemViewType(int position)
    {
      return Resource.Layout.layout_order_detail_product_item;
    }
  }
}
