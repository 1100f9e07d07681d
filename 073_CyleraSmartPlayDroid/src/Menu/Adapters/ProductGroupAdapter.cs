/*
 * RecyclerView adapter that shows each menu item group in the list through a
 * ProductGroupViewHolder, all with one layout.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.Menus.Data;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace Cylera.Smart.Play.Droid.Menu.Adapters
{
    public class ProductGroupAdapter : RecyclerView.Adapter
    {
        public IList<MenuItemGroup> Items { get; }

        public ProductGroupAdapter(IList<MenuItemGroup> items) => Items = items;

        /// <summary>
        /// A null list is shown as empty rather than failing.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];
            var productGroupViewHolder = holder as ProductGroupViewHolder;
            // Holders always come from OnCreateViewHolder below, so the cast yields a
            // ProductGroupViewHolder.
            productGroupViewHolder.SetUi(item);
        }
        
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is the layout resource ID itself, so it is inflated directly. It is
            // not attached to the parent because RecyclerView attaches it.
            var itemView = Android.Views.LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new ProductGroupViewHolder(itemView);
        }

        public override int GetItemViewType(int position) => Resource.Layout.layout_product_group_item;
    }
}
